/*
 * Pairs an item with a count, storing the count as text offset by the shared RandomInt.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Models.Items;
using UnityEngine;



public class ItemHolder
{
    public static int RandomInt = 0;
    string _amount;
    /// <summary>
    /// E.g. RandomInt 5 and amount 3 store "8" and read back 3; an unset value reads as 0.
    /// </summary>
    public int Amount
    {
        get
        {
            if (string.IsNullOrEmpty(_amount))
            {
                _amount = RandomInt.ToString();
                return 0;
            }
            return int.Parse(_amount) - RandomInt;
        }
        protected set
        {
            _amount = (value + RandomInt ).ToString();
        }
    }
    public ItemBase Item { get; protected set; }

  

    public ItemHolder(ItemBase item, int amount)
    {
        Amount = amount;
        Item = item;
    }

    public void ChangeAmount(int modifier)
    {
        Amount += modifier;
    }
}
