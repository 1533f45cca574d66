/*
 * Shop item with a price of 10 and a maximum count of 1. Its count is not stored; it is derived
 * from the inherited Bought flag.
 */
namespace FreakData
{
    public class ExtraTime : FreakItem
    {
        #region ISerializable Members

        public ExtraTime()
        {
        }

        #endregion

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.ExtraTime; }
        }

        public override int MaxCount
        {
            get { return 1; }
        }

        public override int Price
        {
            get { return 10; }
        }

        /// <summary>
        /// Yields 1 when bought and 0 otherwise, so Count stays within 0 to MaxCount.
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
