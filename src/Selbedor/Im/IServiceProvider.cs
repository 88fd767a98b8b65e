/*
 * Declares COM IServiceProvider for a managed implementation; its GUID and IUnknown-based layout
 * must match the native interface exactly.
 */
using System;
using System.Runtime.InteropServices;


namespace SelbeDor.Im
{
    /// <summary>
    /// 模拟实现IServiceProvider接口，用于响应阿里巴巴旺旺发出的聊天窗口声明时的请求
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("6d5140c1-7436-11ce-8034-00aa006009fa")]
    public interface IServiceProvider
    {
        void QueryService(ref Guid guidService, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObject);
    }
}
