/*
 * Holds the app key that StatisticsManager.Init passes to GA, and the EventId values whose labels
 * GetRemark returns.
 */
using Umeng;
using UnityEngine;

public class StatisticsConfig
{
    public const string AppId = "YOUR_UMENG_APP_KEY";


    public enum EventId
    {
        /// <summary>
        /// Empty is 0, so it is the default of any EventId field left unset, such as
        /// StatisticsManager.EventId.
        /// </summary>
        [Remark("默认值空的")]
        Empty = 0,



        /// <summary>
        /// Each label starts with a space, and GetRemark returns it unchanged, space included.
        /// </summary>
        [Remark(" 提现限制弹窗激励视频")]
        WithdrawVideo = 1,   


        [Remark(" 抽奖激励视频")]
        LuckyDrawVideo = 2,
        
           [Remark(" 签到激励视频")]

        DailyCheckinVideo=3,
        
      [Remark(" 签到中在线奖励激励视频")]

        CheckinOnlineVideo=4,
        
     [Remark(" 打工激励视频")]
 
        TimeJobVideo=5,
        
      
        [Remark(" 在线红包奖励激励视频")]

        HBOnlineVideo =6,
        
     [Remark(" 升级时使用激励视频")]
 
        UpgradeVideo =7,
        
    [Remark(" 直接看视频激励视频")]
  
        TaskDirectWatchVideo=8,
        
      [Remark(" 任务多倍领取的激励视频")]

        TaskMultiFoldVideo=9,
        
      [Remark(" 任务立即领取的激励视频")]

        TaskForcedVideo=10,
        
      [Remark(" 红包弹窗看视频")]
        HBVideo=11,

              [Remark(" 通关页面金币多倍激励视频")]

        PassGoldVideo =12 ,
        
       [Remark(" 通关页面红包币多倍激励视频")]

        PassHBCoinVideo =13 ,
        
      [Remark(" 失败页面金币多倍激励视频")]
 
        FailGoldVideo=14,
                
         [Remark(" 离线收益的激励视频")]
   
        OfflineGoldVideo=15,


        [Remark(" 下载任务完成数")]
        DownLoadTaskNum=16,
        [Remark(" wancheng")]
        wancheng=17,
          /// <summary>
          /// Values 18 to 22 carry no Remark, so GetRemark returns the member name, such as
          /// "DownLoadCSJTaskNum".
          /// </summary>
          DownLoadCSJTaskNum=18,
              DownLoadYLBTaskNum=19,
                  StartDownLoadTaskNum=20,
                      StartDownLoadYLBTaskNum=21,
                          StartDownLoadCSJTaskNum=22,

    }
}
