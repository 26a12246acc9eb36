/// <summary>
/// Header pairing a bridge ID with its save data version number.
/// </summary>
public class BridgeSaveDataHeader
{
    public int ID;
    public int SaveDataVersion;
}
