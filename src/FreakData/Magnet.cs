/*
 * Shop item with a price of 10 and a maximum count of 1. Its count is not stored; it is derived
 * from the inherited Bought flag.
 */
namespace FreakData
{
    public class Magnet : FreakItem
    {
        #region ISerializable Members

        public Magnet()
        {
        }

        #endregion

        public override int Price
        {
            get { return 10; }
        }

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.Magnet; }
        }

        public override int MaxCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns 1 when bought and 0 otherwise, so the count stays between 0 and MaxCount.
        /// </summary>
        public override int Count
        {
            get
            {
                if (Bought)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
