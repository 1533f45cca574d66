/*
 * Consumable shop item with a price of 20 and a MaxCount of 99 that keeps its own shot count in
 * _shots. Every assignment to Buy resets that count to 1.
 */
namespace FreakData
{
    public class Spring : FreakItem
    {
        private int _shots;

        #region ISerializable Members

        public Spring()
        {
        }

        #endregion

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.Spring; }
        }

        public override int MaxCount
        {
            get { return 99; }
        }

        public override int Price
        {
            get { return 20; }
        }

        /// <summary>
        /// The getter returns the stored shot count directly.
        /// </summary>
        public override int Count
        {
            get
            {
                return _shots;
            }
            // Only the lower bound is enforced here: Count = -1 stores 0, while values above
            // MaxCount are stored as given.
            set
            {
                if (value >= 0)
                {
                    _shots = value;
                }
                else
                {
                    _shots = 0;
                }
            }
        }

        /// <summary>
        /// After the base logic runs, Count is set to 1 for either value, true or false. This
        /// replaces any shots left rather than adding to them.
        /// </summary>
        public override bool Buy
        {
            set
            {
                base.Buy = value;

                Count = 1;
            }
        }

    }
}
