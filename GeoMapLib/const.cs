/*
 * Shared numeric constants: angle conversions, the ellipsoid and datum selectors that switch
 * statements such as the clsEllipsoid constructor use, and type maxima.
 */
namespace GeoMapLib
{
  public static class Const
  {
    public const double PI = 3.141592653589793;
    public const double DEG2RAD = 0.017453292519943295;
    public const double RAD2DEG = 57.29577951308232;
    /// <summary>
    /// 3600 seconds times 1000 per degree.
    /// </summary>
    public const double DEG2MSEC = 3600000;
    public const double MSEC2DEG = 0.00000027777777777777776;

    public const int GRS80 = 0;
    public const int BESSEL = 1;

    public const int DATUM_WORLD = 1;
    public const int DATUM_TOKYO = 2;

    public const long MAX_LONG = long.MaxValue;
    public const double MAX_DOUBLE = double.MaxValue;
  }
}
