/*
 * Opens a factory on the database path given as the first argument, then prints datum details for
 * four EPSG codes, a transformation list and a geoid list, and tries creating one projection
 * definition.
 */
using System;
using SpacialReferencing;

using CSTransFactory factory = new CSTransFactory(args[0]);
foreach (string code in new[] { "4326", "27572", "5703", "0" }) {
  using DatumInfo d = factory.getDatumInfo("EPSG", code);
  Console.WriteLine($"EPSG:{code} {d.SystemType} {d.SemiMajorAxis} {d.Flattening} {d.GreenwichLongitude}");
}
Console.WriteLine(factory.fetchTransList("EPSG", "4267", "", "", "", "EPSG", "4269", "", "", "", ""));
Console.WriteLine(factory.fetchGeoids("EPSG", "5703", ""));
CSTransBase utm = CSTransFactory.create("+proj=utm +zone=32 +datum=WGS84");
Console.WriteLine(utm != null ? "created" : "rejected");
CSTransFactory.destroy(utm);
