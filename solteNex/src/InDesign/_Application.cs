/*
 * Dispatch view of the application object in the InDesign namespace, used to run a script and read
 * the application's name, together with the two enums DoScript takes. Name has DispId 0, the
 * standard default-value member, and DefaultMember names it too, so late-bound reads of the
 * object's default value return Name.
 */
#pragma warning disable 1591

namespace InDesign
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;
    using System.Reflection;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Reflection.DefaultMemberAttribute("Name")]
    [System.Runtime.InteropServices.GuidAttribute("ABD4CBB2-0CFE-11D1-801D-0060B03C02E4")]
    public interface _Application
    {
        
        /// <summary>
        /// Script is sent as a VARIANT and WithArguments as an optional VARIANT, and the result
        /// comes back as an untyped object. Language defaults to idUnknown, UndoMode to
        /// idScriptRequest and UndoName to a fixed literal label, so the shortest call is
        /// DoScript(text); passing idScriptLanguage.idJavascript as the second argument names the
        /// language explicitly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1685025635)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object DoScript([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Script, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(InDesign.idScriptLanguage.idUnknown)] InDesign.idScriptLanguage Language, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object WithArguments, [System.Runtime.InteropServices.InAttribute()] InDesign.idUndoModes UndoMode = InDesign.idUndoModes.idScriptRequest, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string UndoName = "脚本");
        
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Enum values are sent to the host as raw integers, so each number must stay exactly as
    /// written; the member names can change without effect.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6a706b9c-f2c7-4440-ba12-17ed72877645", "InDesign.idScriptLanguage")]
    public enum idScriptLanguage
    {
        
        idUnknown = 1433299822,
        
        idVisualBasic = 1447185511,
        
        idJavascript = 1246973031,
    }
    
    /// <summary>
    /// Like idScriptLanguage, these integers are what the host receives for UndoMode; renaming a
    /// member is harmless, changing a number is not.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6a706b9c-f2c7-4440-ba12-17ed72877645", "InDesign.idUndoModes")]
    public enum idUndoModes
    {
        
        idScriptRequest = 1699967573,
        
        idEntireScript = 1699963733,
        
        idAutoUndo = 1699963221,
        
        idFastEntireScript = 1699964501,
    }
}
#pragma warning restore 1591
