/*
 * A saved bridge is its link list, and merging loads append links.
 */
using System.Collections.Generic;

public class BridgeSaveData
{
    public List<BridgeLinkSaveData> Links;
}
