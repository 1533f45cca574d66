/*
 * Shop item with ID PowerGrip, a price of 300 and a MaxCount of 0. Count and purchase handling
 * come from the FreakItem base class.
 */
namespace FreakData
{
    public class PowerGrip : FreakItem
    {
        #region ISerializable Members

        public PowerGrip()
        {
        }

        #endregion

        public override int Price
        {
            get { return 300; }
        }

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.PowerGrip; }
        }

        public override int MaxCount
        {
            get { return 0; }
        }

    }
}
