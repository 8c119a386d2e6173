/// <summary>
/// Per-level cost table parsed from three '|'-separated strings. init must run before the getters,
/// which index the arrays by num.
/// </summary>
public class UpdateMoney {
    public string moneystr;
    public string updateRmb;
    public string moneyRecovery;

    public int[] moneyList;
    public int[] updateRmbList;
    public int[] moneyRecoveryList;
    public UpdateMoney() {
    }

    public void init() {
        moneyList = GameTool.SplitString(moneystr, '|');
        updateRmbList = GameTool.SplitString(updateRmb, '|');
        moneyRecoveryList = GameTool.SplitString(moneyRecovery, '|');
    }

    public int getMoney(int num) {
        return moneyList[num];
    }

    //升级多少rmb
    public int getUpdateRmb(int num) {
        return updateRmbList[num];
    }

    //出售多少钱
    public int getSellMoney(int num) {
        // Before init this returns 0, and past the end it returns the last entry; for example,
        // with three values num 5 returns index 2.
        if (moneyRecoveryList == null) {
            return 0;
        }
        if (num > moneyRecoveryList.Length - 1) {
            return moneyRecoveryList[moneyRecoveryList.Length - 1];
        } else {
            return moneyRecoveryList[num];
        }
    }
}
