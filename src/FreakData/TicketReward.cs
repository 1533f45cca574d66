/*
 * Reward tagged as Ticket. It leaves RewardValue at its default of 0 and carries no other data.
 */
namespace FreakData
{
    public class TicketReward : Reward
    {
        public TicketReward()
        {
        }

        public override Enums.Reward RewardType
        {
            get { return Enums.Reward.Ticket; }
        }

        public override void GetReward()
        {
        }

    }
}
