/*
 * Abstract item data: subclasses fix ID, Price and MaxCount, and setting Buy writes one value to
 * both Bought and Enabled.
 */
using UnityEngine;

namespace FreakData
{
    public abstract class FreakItem
    {
        public abstract Enums.FreakItem ID { get; }
        public virtual bool Bought { get; set; }
        public virtual int Count { get; set; }
        public virtual bool Enabled { get; set; }
        public abstract int Price { get; }
        public virtual bool Buy { set { Bought = value; Enabled = value; } }
        public abstract int MaxCount { get; }
    }
}
