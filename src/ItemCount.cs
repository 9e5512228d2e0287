/*
 * Pairs an integer ID with a count; the parameterless constructor leaves both at zero.
 */
using UnityEngine;

public class ItemCount
{
    public int ID {
        get;
        set;
    }
    public int count {
        get;
        set;
    }

    public ItemCount(int ID, int count)
    {
        this.ID = ID;
        this.count = count;
    }

    public ItemCount()
    {

    }
}
