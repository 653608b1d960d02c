/*
 * Wraps a natively allocated CUtil block, passes lock, demo and stop calls through Module1, and
 * frees the block in Dispose, which handles repeated calls.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
namespace micrpos 
{ 
	public sealed class LibPOS : IDisposable { 
		unsafe CUtil* mUtil; 
		public unsafe LibPOS() { mUtil = (CUtil*)Module1.@new((uint)sizeof(CUtil)); } 
		unsafe void ReleaseUtil() 
		{ 
			CUtil* util = mUtil; 
			if (util != null) 
			{ 
				Module1.cyc(util); 
				Module1.delete(util); 
			} 
			// Nulling the pointer makes a repeated Dispose skip the free, but later queries then
			// pass null to Module1.
			mUtil = null; 
		} 
		[return: MarshalAs(UnmanagedType.U1)] public unsafe bool HasLock() 
		{ 
			// Any nonzero result counts as true.
			return Module1.czj(mUtil) != 0; 
		} 
		[return: MarshalAs(UnmanagedType.U1)] public unsafe bool IsDemo() 
		{ 
			return Module1.czk(mUtil) != 0; 
		} 
		public unsafe void StopService() { Module1.czb(mUtil); } 
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) ReleaseUtil(); } 
		public void Dispose() 
		{ 
			this.Dispose(true); 
			GC.SuppressFinalize(this); 
		} 
	} 
} 
