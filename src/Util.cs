/// <summary>
/// Static logging helpers that forward to UnityEngine.Debug only while _bEnableLogging is true.
/// Each kind comes in two forms: one joins script, method and message as "script - method -
/// message", and the other logs the message alone. Omitted arguments fall back to "Undefined" or a
/// default message. The class derives from ScriptableObject, but every member is static, so no
/// instance is needed.
/// </summary>
public class Util : UnityEngine.ScriptableObject
{
    /// <summary>
    /// A static bool auto-property starts false, so nothing is logged until some code sets it to
    /// true.
    /// </summary>
    public static bool _bEnableLogging
    {
        get;
        set;
    }
    public static bool _bTestLogging
    {
        get;
        set;
    }
    public static void WriteError(string _sscript = "Undefined", string _sMethod = "Undefined", string _sMessage = "Error")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.LogError(_sscript + " - " + _sMethod + " - " + _sMessage);
        }
    }
    public static void WriteSimpleError(string _sMessage = "Error")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.LogError(_sMessage);
        }
    }
    /// <summary>
    /// Exceptions go through Debug.Log, at the same level as ordinary log lines, not through
    /// LogError.
    /// </summary>
    public static void WriteException(string _sscript = "Undefined", string _sMethod = "Undefined", string _sMessage = "Exception")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.Log(_sscript + " - " + _sMethod + " - " + _sMessage);
        }
    }
    public static void WriteSimpleException(string _sMessage = "Exception")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.Log(_sMessage);
        }
    }
    public static void WriteLog(string _sscript = "Undefined", string _sMethod = "Undefined", string _sMessage = "Log")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.Log(_sscript + " - " + _sMethod + " - " + _sMessage);
        }
    }
    public static void WriteSimpleLog(string _sMessage = "Log")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.Log(_sMessage);
        }
    }
    public static void WriteWarning(string _sscript = "Undefined", string _sMethod = "Undefined", string _sMessage = "Warning")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.LogWarning(_sscript + " - " + _sMethod + " - " + _sMessage);
        }
    }
    public static void WriteSimpleWarning(string _sMessage = "Warning")
    {
        if (_bEnableLogging)
        {
            UnityEngine.Debug.LogWarning(_sMessage);
        }
    }
}
