using UnityEngine;

/// <summary>
/// 桥接层
/// </summary> 
public class iOSBridge : MonoBehaviour
{
    void Start()
    {
    }

    /// <summary>
    /// 获取当前语言
    /// </summary>
    public static string GetLanguage()
    {
        // Always returns an empty string; callers must handle an empty language.
        return string.Empty;
    }

    /// <summary>
    /// 检测是否安装某个BundleID的App
    /// </summary>
    public static bool CheckBundle(string bundleID)
    {
        // Always reports the app as not installed, whatever bundle ID is passed.
        return false;
    }
}
