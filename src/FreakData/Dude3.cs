using System.Collections.Generic;

namespace FreakData
{
	/// <summary>
	/// Third character, bought with gems.
	/// </summary>
	public class Dude3 : Character
	{
		/// <summary>
		/// Experience needed to leave each level; entry MaxLevel - 1 is what a maxed character
		/// shows as full.
		/// </summary>
		private int[] expForUpgrade = new int[20] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500,
			6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500 };

		public Dude3()
		{
			// Characters start at level 1, since ExpForUpgrade is read at CurrentLevel - 1.
			CurrentLevel = 1;
		}

		public override Enums.Character ID { get { return Enums.Character.Dude3; } }
		public override string path { get { return "Characters/Dude3"; } }
		public override string menuPath { get { return "Characters/Menu/MenuDude3"; } }
		public override int[] ExpForUpgrade { get { return expForUpgrade; } }
		/// <summary>
		/// 20 reaches the last skill threshold below 100 (SkillLevels), so a maxed character shows
		/// its top skill.
		/// </summary>
		public override int MaxLevel { get { return 20; } }
		public override string NameLanguageKey { get { return "Character.Dude3"; } }
		public override string DescriptionLanguageKey { get { return "Character.Dude3Description"; } }
		public override string CharacterSkillNameLanguageKye { get { return "Character.Dude3Skill"; } }
		/// <summary>
		/// CharacterScroll appends the skill level, e.g. "Character.Dude3SkillDescription2".
		/// </summary>
		public override string CharacterSkillDescriptionLanguageKey { get { return "Character.Dude3SkillDescription"; } }
		public override int BasePrice { get { return 200; } }
		public override Enums.CreditType CreditType { get { return Enums.CreditType.PremiumCredits; } }
		/// <summary>
		/// Level-up prices are worked out from ExpForUpgrade (4 coins per missing point), so no
		/// table is kept here.
		/// </summary>
		public override Dictionary<int, int> UpgradePrice { get { return new Dictionary<int, int>(); } }
	}
}
