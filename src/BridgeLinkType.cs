/// <summary>
/// Five link kinds numbered 0 to 4; the serializer refuses other values.
/// </summary>
public enum BridgeLinkType
{
    BridgeGirder,
    BridgeBeam,
    BridgeCable,
    BridgeReinforcedGirder,
    BridgeSteel,
}
