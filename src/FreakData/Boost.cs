/*
 * Consumable shop item that begins both bought and enabled and keeps its own shot count in _shots.
 * Setting Buy to true resets that count to 3.
 */
namespace FreakData
{
    public class Boost : FreakItem
    {
        private int _shots;

        #region ISerializable Members

        public Boost()
        {
            Bought = true;
            Enabled = true;
        }

        #endregion

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.Boost; }
        }

        public override int MaxCount
        {
            get { return 99; }
        }

        public override int Price
        {
            get { return 10; }
        }

        /// <summary>
        /// The getter returns the stored shot count directly.
        /// </summary>
        public override int Count
        {
            get { return _shots;
            }
            // Only the lower bound is enforced: Count = -2 stores 0, while Count = 120 is stored
            // as given, even though MaxCount is 99.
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
        /// The base purchase logic runs first. A true value then sets Count to 3, replacing any
        /// shots left rather than adding to them, and a false value leaves Count unchanged.
        /// </summary>
        public override bool Buy
        {
            set
            {
                base.Buy = value;

                if (value)
                {
                    Count = 3;
                }
            }
        }

    }
}
