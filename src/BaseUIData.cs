using UnityEngine;

//ui打开数据模板
public class BaseUIData
{
}
