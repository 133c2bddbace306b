/*
 * Holds a role-buff config record whose cost and addCount stay as raw strings; InitValues
 * registers them unchanged after id and name, under the keys held by the consts, and the declared
 * ids run from 19100 to 20098.
 */
using UTools;

public class UDataRoleBuffConfig : UDataBase {
    public const string cost_升级消耗 = "cost";
    public string cost {
        get { return _cost; }
        set { _cost = value; }
    }

     public const string addCount_加成 = "addCount";
    public string addCount {
        get { return _addCount; }
        set { _addCount = value; }
    }

    public const int MIN_ID = 19100;
    public const int MAX_ID = 20098;

    private string _cost;
    private string _addCount;

    public override void InitValues() {
        AddValue("id", id.ToString());
        AddValue("name", name);
        AddValue(cost_升级消耗, cost);
        AddValue(addCount_加成, addCount);
    }
}
