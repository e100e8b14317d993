/*
 * Wraps a native coordinate-transformation library through the P/Invoke entry points on
 * CSTransLibNETPINVOKE. DatumInfo and CSTransFactory each keep a native pointer in a HandleRef
 * plus a flag saying whether the wrapper owns it. Dispose, or the finalizer, deletes the native
 * object only when that flag is set, then zeroes the handle. The factory is built from a database
 * string and returns transformation lists and geoid lists as native Unicode strings. These are
 * copied into managed strings and freed at once, while datum parameters come back as an owned
 * DatumInfo. Transformation objects come from the static create and go back through destroy.
 */
using System;
using System.Runtime.InteropServices;

namespace SpacialReferencing {

public class DatumInfo : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DatumInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
  /// wrapper throwing NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(DatumInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DatumInfo() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the native delete, and the handle is zeroed after it, so
          // any later Dispose, including the finalizer's, skips the delete.
          swigCMemOwn = false;
          CSTransLibNETPINVOKE.delete_DatumInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so a disposed wrapper is not queued for
      // finalization again.
      GC.SuppressFinalize(this);
    }
  }

  public CRSOutputType SystemType {
    set {
      CSTransLibNETPINVOKE.DatumInfo_SystemType_set(swigCPtr, (int)value);
    } 
    get {
      // The native int is cast directly to the enum; a value outside 0 to 5 yields an unnamed enum
      // value rather than an exception.
      CRSOutputType ret = (CRSOutputType)CSTransLibNETPINVOKE.DatumInfo_SystemType_get(swigCPtr);
      return ret;
    } 
  }

  public double SemiMajorAxis {
    set {
      CSTransLibNETPINVOKE.DatumInfo_SemiMajorAxis_set(swigCPtr, value);
    } 
    get {
      double ret = CSTransLibNETPINVOKE.DatumInfo_SemiMajorAxis_get(swigCPtr);
      return ret;
    } 
  }

  public double Flattening {
    set {
      CSTransLibNETPINVOKE.DatumInfo_Flattening_set(swigCPtr, value);
    } 
    get {
      double ret = CSTransLibNETPINVOKE.DatumInfo_Flattening_get(swigCPtr);
      return ret;
    } 
  }

  public double GreenwichLongitude {
    set {
      CSTransLibNETPINVOKE.DatumInfo_GreenwichLongitude_set(swigCPtr, value);
    } 
    get {
      double ret = CSTransLibNETPINVOKE.DatumInfo_GreenwichLongitude_get(swigCPtr);
      return ret;
    } 
  }

  public DatumInfo() : this(CSTransLibNETPINVOKE.new_DatumInfo(), true) {
  }

}
public class CSTransLibNET {

  public CSTransLibNET() {
  }
}
public class CSTransFactory : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CSTransFactory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CSTransFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CSTransFactory() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Same release rule as DatumInfo.Dispose: delete only if owned, then zero the handle.
          CSTransLibNETPINVOKE.delete_CSTransFactory(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  static public CSTransBase create(string initString) {
    IntPtr cPtr = CSTransLibNETPINVOKE.CSTransFactory_create(initString);
    // The result is wrapped with the ownership flag false; native release goes through destroy.
    CSTransBase ret = (cPtr == IntPtr.Zero) ? null : new CSTransBase(cPtr, false);
    return ret;
  }

  static public void destroy(CSTransBase p) {
    CSTransLibNETPINVOKE.CSTransFactory_destroy(CSTransBase.getCPtr(p));
  }

  public string fetchTransList(string sourceCoordinateSystemID, string sourceCoordinateSystemZN, string sourceVerticalSystemID, string sourceVerticalSystemZN, string sourceGeoidID, string targetCoordinateSystemID, string targetCoordinateSystemZN, string targetVerticalSystemID, string targetVerticalSystemZN, string targetGeoidID, string languageID) {
    IntPtr tmp = CSTransLibNETPINVOKE.CSTransFactory_fetchTransList(swigCPtr, sourceCoordinateSystemID, sourceCoordinateSystemZN, sourceVerticalSystemID, sourceVerticalSystemZN, sourceGeoidID, targetCoordinateSystemID, targetCoordinateSystemZN, targetVerticalSystemID, targetVerticalSystemZN, targetGeoidID, languageID);
	// A zero native result becomes an empty string, so an empty list and a failed lookup look the
	// same to the caller.
	if (tmp != IntPtr.Zero) {
		string ret = Marshal.PtrToStringUni(tmp);
		// The native buffer is freed right after PtrToStringUni copies it, so the returned string
		// does not depend on it.
		CSTransLibNETPINVOKE.CSTransFactory_freeString(tmp);
		return ret;
	}
	else {
		return "";
	}
  }

  public string fetchGeoids(string verticalSystemID, string verticalSystemZN, string languageID) {
    IntPtr tmp = CSTransLibNETPINVOKE.CSTransFactory_fetchGeoids(swigCPtr, verticalSystemID, verticalSystemZN, languageID);
	if (tmp != IntPtr.Zero) {
		string ret = Marshal.PtrToStringUni(tmp);
		CSTransLibNETPINVOKE.CSTransFactory_freeString(tmp);
		return ret;
	}
	else {
		return "";
	}
  }

  public DatumInfo getDatumInfo(string coordinateSystemID, string coordinateSystemZN) {
    // The returned DatumInfo owns its native object, so disposing it deletes that object; if the
    // pointer is zero, its Dispose does nothing.
    DatumInfo ret = new DatumInfo(CSTransLibNETPINVOKE.CSTransFactory_getDatumInfo(swigCPtr, coordinateSystemID, coordinateSystemZN), true);
    return ret;
  }

  static public void freeString(IntPtr INPUT) {
    CSTransLibNETPINVOKE.CSTransFactory_freeString(INPUT);
  }

  static public void ClearMapFileList() {
    CSTransLibNETPINVOKE.CSTransFactory_ClearMapFileList();
  }

  public CSTransFactory(string database) : this(CSTransLibNETPINVOKE.new_CSTransFactory(database), true) {
  }

  /// <summary>
  /// Static, so the epoch is read and set without any factory instance.
  /// </summary>
  static public double GetTransformationEpoch() {
    double ret = CSTransLibNETPINVOKE.CSTransFactory_GetTransformationEpoch();
    return ret;
  }

  static public void SetTransformationEpoch(double val) {
    CSTransLibNETPINVOKE.CSTransFactory_SetTransformationEpoch(val);
  }

}
/// <summary>
/// Values are numbered 0 through 5 in declared order, the integers that DatumInfo.SystemType passes
/// to and from native code.
/// </summary>
public enum CRSOutputType {
  CRS_OUT_NONE,
  CRS_OUT_ECEF,
  CRS_OUT_GEODETIC,
  CRS_OUT_GRID,
  CRS_OUT_LOCAL,
  CRS_OUT_VERTICAL
}

}
