/*
 * Times a single craft of an item stack and releases the finished stack once.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Models.Items;
using UnityEngine;

public class CraftProgress
{
    private bool _initialized = false;
    private bool _isDone = false;

    private float endTime;

    ItemBase _item;

    int _amount;

    public void Init(ItemBase item, int amount)
    {
        _isDone = false;
        // Total time scales with the amount: CraftTime 2 and amount 3 finish 6 seconds after Init.
        endTime = Time.time + item.CraftTime*amount;
        _item = item;
        _amount = amount;
        _initialized = true;
    }

    public bool IsDone()
    {
        return Time.time >= endTime;
    }

    public float GetRemainingTime()
    {
        return endTime - Time.time;
    }

    /// <summary>
    /// Returns the stack on the first call and null afterwards; it doesn't check IsDone itself.
    /// </summary>
    public ItemHolder GetItem()
    {
        if (_isDone)
        {
            return null;
        }
        _isDone = true;
        return new ItemHolder(_item,_amount );
    }
}
