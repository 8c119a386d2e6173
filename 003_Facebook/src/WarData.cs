/// <summary>
/// Holds battle durations, 180 each by default; WarTime returns the PvP or PvE value according to
/// GameState.isPvp.
/// </summary>
public class WarData {
    private int pvpTime = 180;
    private int pveTime = 180;
	
    public int WarTime {
        get {
            if (GameState.isPvp) {
                return pvpTime;
            } else {
                return pveTime;
            }
        }
    }

    public void setPvpTime(int num) {
        pvpTime = num;
    }

    public void setPveTime(int num) {
        pveTime = num;
    }
}
