/*
 * Declares the raw entry points of the native CSTransLibNET library: constructors and destructors,
 * DatumInfo field accessors, factory queries, and a few calls that take no instance handle. Object
 * arguments are passed as HandleRef, so the managed wrapper stays reachable until the native call
 * returns. String results come back as IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace SpacialReferencing {

class CSTransLibNETPINVOKE {
  /// <summary>
  /// new_DatumInfo returns a fresh native pointer, delete_DatumInfo takes that object back as a
  /// HandleRef, and each _get/_set pair reads or writes one native field.
  /// </summary>
  [DllImport("CSTransLibNET")] public static extern IntPtr new_DatumInfo();
  [DllImport("CSTransLibNET")] public static extern void delete_DatumInfo(HandleRef jarg1);
  [DllImport("CSTransLibNET")] public static extern void DatumInfo_SystemType_set(HandleRef jarg1, int jarg2);
  [DllImport("CSTransLibNET")] public static extern int DatumInfo_SystemType_get(HandleRef jarg1);
  [DllImport("CSTransLibNET")] public static extern void DatumInfo_SemiMajorAxis_set(HandleRef jarg1, double jarg2);
  [DllImport("CSTransLibNET")] public static extern double DatumInfo_SemiMajorAxis_get(HandleRef jarg1);
  [DllImport("CSTransLibNET")] public static extern void DatumInfo_Flattening_set(HandleRef jarg1, double jarg2);
  [DllImport("CSTransLibNET")] public static extern double DatumInfo_Flattening_get(HandleRef jarg1);
  [DllImport("CSTransLibNET")] public static extern void DatumInfo_GreenwichLongitude_set(HandleRef jarg1, double jarg2);
  [DllImport("CSTransLibNET")] public static extern double DatumInfo_GreenwichLongitude_get(HandleRef jarg1);
  [DllImport("CSTransLibNET")] public static extern IntPtr new_CSTransFactory(string jarg1);
  [DllImport("CSTransLibNET")] public static extern void delete_CSTransFactory(HandleRef jarg1);
  [DllImport("CSTransLibNET")] public static extern IntPtr CSTransFactory_create(string jarg1);
  [DllImport("CSTransLibNET")] public static extern void CSTransFactory_destroy(HandleRef jarg1);
  /// <summary>
  /// Eleven strings follow the handle. Callers put a horizontal authority and code in slots one and
  /// two and a vertical one in slots three and four, then repeat that layout from slot six for the
  /// target.
  /// </summary>
  [DllImport("CSTransLibNET")] public static extern IntPtr CSTransFactory_fetchTransList(HandleRef jarg1, string jarg2, string jarg3, string jarg4, string jarg5, string jarg6, string jarg7, string jarg8, string jarg9, string jarg10, string jarg11, string jarg12);
  [DllImport("CSTransLibNET")] public static extern IntPtr CSTransFactory_fetchGeoids(HandleRef jarg1, string jarg2, string jarg3, string jarg4);
  [DllImport("CSTransLibNET")] public static extern IntPtr CSTransFactory_getDatumInfo(HandleRef jarg1, string jarg2, string jarg3);
  /// <summary>
  /// Takes back a pointer returned by the string-returning calls above, because the marshaller does
  /// not free an IntPtr result.
  /// </summary>
  [DllImport("CSTransLibNET")] public static extern void CSTransFactory_freeString(IntPtr jarg1);
  [DllImport("CSTransLibNET")] public static extern void CSTransFactory_ClearMapFileList();
  [DllImport("CSTransLibNET")] public static extern double CSTransFactory_GetTransformationEpoch();
  [DllImport("CSTransLibNET")] public static extern void CSTransFactory_SetTransformationEpoch(double jarg1);
}

}
