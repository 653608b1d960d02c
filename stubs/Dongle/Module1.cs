// Stand-in for the dongle's native helper (CUtil and the Module1 functions LibPOS calls), for a
// machine where no dongle is plugged in: it always reports no lock and demo mode. A helper is a
// block of native memory; using or deleting one that was not made by @new, or was already
// deleted, throws, as the native code would fault.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace micrpos
{
    public struct CUtil
    {
        public int Stopped;
    }

    public static unsafe class Module1
    {
        private static readonly HashSet<IntPtr> Live = new HashSet<IntPtr>();

        public static void* @new(uint size)
        {
            IntPtr block = Marshal.AllocHGlobal((int)size);
            *(CUtil*)block = new CUtil();
            lock (Live) Live.Add(block);
            return (void*)block;
        }

        public static void delete(void* block)
        {
            lock (Live)
            {
                if (!Live.Remove((IntPtr)block))
                    throw new AccessViolationException("helper was not allocated or already deleted");
            }
            Marshal.FreeHGlobal((IntPtr)block);
        }

        private static CUtil* Check(CUtil* util)
        {
            lock (Live)
            {
                if (!Live.Contains((IntPtr)util))
                    throw new AccessViolationException("no helper");
            }
            return util;
        }

        /// <summary>Ends the helper's work before it is deleted.</summary>
        public static void cyc(CUtil* util) { Check(util)->Stopped = 1; }

        /// <summary>Whether a dongle is present: never, here.</summary>
        public static int czj(CUtil* util) { Check(util); return 0; }

        /// <summary>Whether the program runs as a demo: always, without a dongle.</summary>
        public static int czk(CUtil* util) { Check(util); return 1; }

        public static void czb(CUtil* util) { Check(util)->Stopped = 1; }
    }
}
