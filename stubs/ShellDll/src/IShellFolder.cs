// Replacement for the shell library ShellDll (Windows shell calls), answered from the file system; written from its callers in PrireMex.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ShellDll
{
    /// <summary>
    /// A shell folder. There is no COM here: callers get the object back from its pointer with
    /// Marshal.GetObjectForIUnknown. Results are HRESULTs (0 = S_OK).
    /// </summary>
    public interface IShellFolder
    {
        int EnumObjects(IntPtr hwnd, ShellAPI.SHCONTF grfFlags, out IntPtr ppenumIDList);
        int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
        int GetDisplayNameOf(IntPtr pidl, ShellAPI.SHGNO uFlags, IntPtr lpName);
    }

    /// <summary>Hands out a folder's items one pidl at a time; 1 (S_FALSE) when none is left.</summary>
    public interface IEnumIDList
    {
        int Next(int celt, out IntPtr rgelt, out int pceltFetched);
    }

    /// <summary>A folder (a path, the desktop or My Computer) read from the file system.</summary>
    internal class ShellFolder : IShellFolder
    {
        readonly string m_name;

        public ShellFolder(string name)
        {
            m_name = name;
        }

        public int EnumObjects(IntPtr hwnd, ShellAPI.SHCONTF grfFlags, out IntPtr ppenumIDList)
        {
            ppenumIDList = IntPtr.Zero;
            try
            {
                ppenumIDList = Marshal.GetIUnknownForObject(new EnumIDList(ShellAPI.Children(m_name, grfFlags)));
                return ShellAPI.S_OK;
            }
            catch (Exception)
            {
                // A folder that is gone or cannot be read has no items to hand out.
                return ShellAPI.E_FAIL;
            }
        }

        public int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv)
        {
            string name = Marshal.PtrToStringUni(pidl);
            ppv = IntPtr.Zero;
            if (riid != ShellAPI.IID_IShellFolder)
                return ShellAPI.E_NOINTERFACE;
            if (!ShellAPI.IsFolder(name))
                return ShellAPI.E_FAIL;
            ppv = Marshal.GetIUnknownForObject(new ShellFolder(name));
            return ShellAPI.S_OK;
        }

        public int GetDisplayNameOf(IntPtr pidl, ShellAPI.SHGNO uFlags, IntPtr lpName)
        {
            string name = Marshal.PtrToStringUni(pidl);
            // FORPARSING gives the path; My Computer, which has none, gives its own name.
            string text = (uFlags & ShellAPI.SHGNO.FORPARSING) != 0
                ? (ShellAPI.PathOf(name) ?? name) : ShellAPI.DisplayName(name);
            ShellAPI.WriteStrRet(lpName, text);
            return ShellAPI.S_OK;
        }
    }

    internal class EnumIDList : IEnumIDList
    {
        readonly List<string> m_items;
        int m_next;

        public EnumIDList(List<string> items)
        {
            m_items = items;
        }

        public int Next(int celt, out IntPtr rgelt, out int pceltFetched)
        {
            rgelt = IntPtr.Zero;
            pceltFetched = 0;
            if (m_next >= m_items.Count)
                return ShellAPI.S_FALSE;
            rgelt = Marshal.StringToCoTaskMemUni(m_items[m_next++]);
            pceltFetched = 1;
            return ShellAPI.S_OK;
        }
    }
}
