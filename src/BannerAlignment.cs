/// <summary>
/// Seven banner positions, with the same names and order as AdMobAdPlacement.
/// </summary>
public enum BannerAlignment
{
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}
