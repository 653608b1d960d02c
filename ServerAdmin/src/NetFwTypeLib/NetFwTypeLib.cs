/*
 * Declares a subset of the Windows Firewall COM interfaces: the policy's rule collection, a rule's
 * name, protocol, local ports, direction and enabled flag, and adding or removing rules by name.
 * These are type-equivalent ComImport declarations matched to the real COM types by their GUIDs.
 * Each property or method is reached through its DispId, so neither value may change.
 */
namespace NetFwTypeLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [Guid("98325047-C671-4174-8D81-DEFCD3F03186"), TypeIdentifier]
    [ComImport]
    public interface INetFwPolicy2
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(7)]
        INetFwRules Rules { [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    }

    [TypeIdentifier, Guid("AF230D27-BABA-4E42-ACED-F524F22CFCE2"), ComImport]
    public interface INetFwRule
    {
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        /// <summary>
        /// Protocol takes an IP protocol number, such as 6 for TCP or 17 for UDP.
        /// </summary>
        [DispId(5)]
        int Protocol { [DispId(5)] get; [DispId(5)] [param: In] set; }

        [DispId(6)]
        string LocalPorts { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(11)]
        NET_FW_RULE_DIRECTION_ Direction { [DispId(11)] get; [DispId(11)] [param: In] set; }

        [DispId(14)]
        bool Enabled { [DispId(14)] get; [DispId(14)] [param: In] set; }

    }

    [Guid("9C4C6277-5027-441E-AFAE-CA1F542DA009"), TypeIdentifier, ComImport]
    public interface INetFwRules : IEnumerable
    {
        [DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwRule rule);
        [DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string Name);
 
    }

    /// <summary>
    /// Directions are 1 for inbound and 2 for outbound; MAX is an upper bound, not a direction.
    /// </summary>
    [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_RULE_DIRECTION_")]
    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_MAX = 3,
        NET_FW_RULE_DIR_OUT = 2
    }
}
