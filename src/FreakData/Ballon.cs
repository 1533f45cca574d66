/*
 * Describes a one-off shop item with a fixed ID, a price of 20 and a maximum count of 1. Its count
 * is not stored; it is derived from the inherited Bought flag.
 */
namespace FreakData
{
    public class Ballon : FreakItem
    {
        private int _shots;

        #region ISerializable Members

        public Ballon()
        {
        }

        #endregion

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.ballon; }
        }

        public override int MaxCount
        {
            get { return 1; }
        }

        public override int Price
        {
            get { return 20; }
        }

        /// <summary>
        /// Returns 1 once Bought is set and 0 otherwise, so the count can only ever be 0 or
        /// MaxCount.
        /// </summary>
        public override int Count
        {
            get
            {
                if (Bought == true)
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
