/*
 * Sorts the device into one of three tiers and picks the matching Unity quality level. High needs
 * at least 8 cores and 6000 MB, Mid at least 4 cores and 3000 MB, and anything else is Low, so 8
 * cores with 4000 MB counts as Mid.
 */
using UnityEngine;

/// <summary>
/// 设备分级: tells a low, mid or high device from its processor count and memory (MB).
/// </summary>
public static class DevicePerformanceUtil
{
    public static DevicePerformanceLevel GetDevicePerformanceLevel()
    {
        if (SystemInfo.processorCount >= 8 && SystemInfo.systemMemorySize >= 6000)
        {
            return DevicePerformanceLevel.High;
        }
        if (SystemInfo.processorCount >= 4 && SystemInfo.systemMemorySize >= 3000)
        {
            return DevicePerformanceLevel.Mid;
        }
        return DevicePerformanceLevel.Low;
    }

    /// <summary>
    /// 根据设备性能设置Quality级别
    /// </summary>
    public static void ModifySettingsBasedOnPerformance(int lowQuality, int midQuality, int highQuality)
    {
        switch (GetDevicePerformanceLevel())
        {
            case DevicePerformanceLevel.Low:
                // The true argument lets Unity apply expensive changes, such as anti-aliasing, at
                // once.
                QualitySettings.SetQualityLevel(lowQuality, true);
                break;
            case DevicePerformanceLevel.Mid:
                QualitySettings.SetQualityLevel(midQuality, true);
                break;
            case DevicePerformanceLevel.High:
                QualitySettings.SetQualityLevel(highQuality, true);
                break;
        }
    }
}
