//the state of the current wave of a mission
public class Wave
{
    public enum State
    {
        INIT,
        BEFORE_STARTING = INIT,
        RUNNING,
        WAITING,
        ENDED
    }

    public int Level { get; private set; }
    public State WaveState { get; set; }

    public void NextWave()
    {
        Level++;
        WaveState = State.INIT;
    }
}
