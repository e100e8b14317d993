/*
 * xUnit tests that open a factory on a local proj.db and check datum lookups, transformation and
 * geoid listings, creation from a definition string, and the static epoch setting. xUnit builds a
 * new class instance, and so a new factory, for each test.
 */
using SpacialReferencing;
using Xunit;

public class CSTransFactoryTests {
  readonly CSTransFactory factory = new CSTransFactory("/usr/share/proj/proj.db");

  [Theory]
  [InlineData("4326", CRSOutputType.CRS_OUT_GEODETIC, 6378137, 1 / 298.257223563, 0)]
  [InlineData("4978", CRSOutputType.CRS_OUT_ECEF, 6378137, 1 / 298.257223563, 0)]
  [InlineData("27572", CRSOutputType.CRS_OUT_GRID, 6378249.2, 1 / 293.4660212936269, 2.33722917)]
  [InlineData("5703", CRSOutputType.CRS_OUT_VERTICAL, 0, 0, 0)]
  [InlineData("0", CRSOutputType.CRS_OUT_NONE, 0, 0, 0)]
  public void GetDatumInfo(string code, CRSOutputType type, double a, double f, double primeMeridian) {
    DatumInfo info = factory.getDatumInfo("EPSG", code);
    // One tuple compares all four values. The longitude is rounded to eight places to match the
    // InlineData, while flattening must equal the 1/x value exactly.
    Assert.Equal((type, a, f, primeMeridian), (info.SystemType, info.SemiMajorAxis, info.Flattening, System.Math.Round(info.GreenwichLongitude, 8)));
    info.Dispose();
    // The second Dispose checks that disposing twice does not fail.
    info.Dispose();
  }

  [Fact]
  public void WrongDatabaseFindsNothing() {
    // A missing database file is expected not to throw, but to make the lookup report
    // CRS_OUT_NONE.
    Assert.Equal(CRSOutputType.CRS_OUT_NONE, new CSTransFactory("/nonexistent").getDatumInfo("EPSG", "4326").SystemType);
  }

  [Fact]
  public void FetchTransList() {
    Assert.Contains("NAD27 to NAD83 (1)", factory.fetchTransList("EPSG", "4267", "", "", "", "EPSG", "4269", "", "", "", ""));
    Assert.Contains("NGVD29 height (ftUS) to NAVD88 height (1)", factory.fetchTransList("", "", "EPSG", "5702", "", "", "", "EPSG", "5703", "", ""));
    // An unknown target code yields an empty string, not an error.
    Assert.Equal("", factory.fetchTransList("EPSG", "4267", "", "", "", "EPSG", "0", "", "", "", ""));
  }

  [Fact]
  public void FetchGeoids() {
    Assert.Contains("GEOID18", factory.fetchGeoids("EPSG", "5703", ""));
    Assert.Equal("", factory.fetchGeoids("EPSG", "4326", ""));
  }

  [Fact]
  public void CreateAndDestroy() {
    CSTransBase utm = CSTransFactory.create("+proj=utm +zone=32 +datum=WGS84");
    Assert.NotNull(utm);
    CSTransFactory.destroy(utm);
    Assert.Null(CSTransFactory.create("+proj=nonsense"));
  }

  [Fact]
  public void EpochAndClearMapFileList() {
    CSTransFactory.SetTransformationEpoch(2024.5);
    Assert.Equal(2024.5, CSTransFactory.GetTransformationEpoch());
    CSTransFactory.ClearMapFileList();
    Assert.Equal(CRSOutputType.CRS_OUT_GEODETIC, factory.getDatumInfo("EPSG", "4326").SystemType);
  }
}
