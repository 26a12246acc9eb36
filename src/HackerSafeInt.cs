/// <summary>
/// Three ints that round-trip unchanged; nothing here computes or checks checksum.
/// </summary>
public class HackerSafeInt
{
    public int i1;
    public int i2;
    public int checksum;
}
