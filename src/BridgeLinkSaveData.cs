/// <summary>
/// One bridge link: its kind plus start and end points, where posTo may be null.
/// </summary>
public class BridgeLinkSaveData
{
    public BridgeLinkType linkType;
    public float2 posFrom;
    public float2 posTo;
}
