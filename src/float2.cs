/// <summary>
/// Plain 2D point of x and y floats; unset coordinates stay 0.
/// </summary>
public class float2
{
    public float x;
    public float y;
}
