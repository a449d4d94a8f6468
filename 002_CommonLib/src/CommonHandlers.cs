using System.Windows.Forms;

namespace CommonLib
{
    /// <summary>
    /// Used to pass events, params (such as text fields, etc)
    /// </summary>
    public delegate void ParamsEventHandler(params object[] aParams);	
    /// <summary>
    /// Shared delegate signatures let event sources and handlers in different modules connect
    /// without referring to each other.
    /// </summary>
    public delegate void VoidEventHandler();
    public delegate void StringEventHandler(string aString);	
    public delegate void ObjectEventHandler(object aObject);	
    public delegate void IntEventHandler(int aInt);	

    //This was put here because it doesn't quite fit there anywhere else.
    public delegate bool GenericBoolReturnHandler();	

    /// <summary>
    /// Receives the scanned text as a single string.
    /// </summary>
    public delegate void BarCodeDeviceInvocableEventHandler(string aBarCode);

    public delegate void InputDeviceInvocableEventHandler();

    /// <summary>
    /// Receives a single string parameter for each invocation.
    /// </summary>
    public delegate void xKeysInvocableEventHandler(string aParam);
    
}
