/*
 * The device's two-letter country code.
 */
public static class PelnetiaCarrierChecker {
	public static string GetCountry () {
		return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}
}
