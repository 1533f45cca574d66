/*
 * Shop item with ID GhostCar, a price of 450 and a MaxCount of 0. Count and purchase handling come
 * from the FreakItem base class.
 */
namespace FreakData
{
    public class GhostCar : FreakItem
    {
        #region ISerializable Members

        public GhostCar()
        {
        }

        #endregion

        public override int Price
        {
            get { return 450; }
        }

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.GhostCar; }
        }

        public override int MaxCount
        {
            get { return 0; }
        }
    }
}
