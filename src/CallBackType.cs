/// <summary>
/// Thirteen values numbered 0 to 12 in declaration order, with None at 8.
/// </summary>
public enum CallBackType
{
    //UNITY里只修改此下区域内容
    VedioUnlockSkin,
    VedioSkinDiamondNotEnough,
    VedioRevive,
    VedioOverPanel,
    ShareUnlockSkin,
    PayItem,
    VedioFailure,
    VedioNoLoaded,
    None,
    OnClickVedio,
    OnClickInser,
    OnShare,
    Translate
}
