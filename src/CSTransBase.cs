/*
 * Wraps a native pointer in a HandleRef tied to this object, and records whether the wrapper owns
 * that native memory.
 */
using System;
using System.Runtime.InteropServices;

namespace SpacialReferencing {

public class CSTransBase {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CSTransBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSTransBase obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
