/// <summary>
/// Two banner ad kinds; the example scene and the tests use SmartBanner.
/// </summary>
public enum BannerMode
{
	Banner,
	SmartBanner
}
