/// <summary>
/// The game clock that ManagerFactory ticks once a frame.
/// </summary>
public class TimerManger
{
    private static TimerManger mInstance = null;

    // Seconds the game has run, as the frames' delta times add up.
    private float mTime = 0f;

    public static TimerManger Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new TimerManger();
            }
            return mInstance;
        }
    }

    public void Update(float deltaTime)
    {
        mTime += deltaTime;
    }
}
