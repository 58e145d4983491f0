// GENERATED DURING BUILD - DO NOT MODIFY MANUALLY
namespace SCT_BuildTime
{
  public static class Timestamp
  {
    /// <summary>
    /// Value is in ticks, so BuildAt has DateTimeKind.Unspecified and no time zone.
    /// </summary>
    public static   System.DateTime BuildAt       =>
       new System.DateTime(636741331996497134);
    public static string TimeStampedBy => "GenerateTimeStampFile V1.0";
  }
}
