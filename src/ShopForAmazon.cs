/// <summary>
/// Adds no members; it only inherits CommonObject's scene-change fade, screen ratios and per-frame
/// timer update.
/// </summary>
public class ShopForAmazon : CommonObject {
}
