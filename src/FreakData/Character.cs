/*
 * Abstract base for playable characters. Subclasses supply the identity, asset paths, language
 * keys, prices and per-level experience table, while the base keeps the purchase flag, level and
 * experience. Setting Bought to true also adds one to a character count. SetBought changes only
 * the flag and skips that count.
 */
using UnityEngine;
using FreakData;
using System.Collections.Generic;

namespace FreakData
{
	public abstract class Character {
		//Character Interface
		public abstract Enums.Character ID { get; }
		public abstract string path { get; }
		public abstract string menuPath { get; }
		public abstract int[] ExpForUpgrade { get; }
		public abstract int MaxLevel { get; }
		public abstract string NameLanguageKey { get; }
		public abstract string DescriptionLanguageKey { get; }
		public abstract string CharacterSkillNameLanguageKye { get; }
		public abstract string CharacterSkillDescriptionLanguageKey { get; }
		public abstract int BasePrice { get; }
		public abstract Enums.CreditType CreditType { get; }
		public abstract Dictionary<int, int> UpgradePrice { get; }

		/// <summary>
		/// These are the level thresholds that CurrentSkillLevel searches.
		/// </summary>
		public List<int> SkillLevels = new List<int>() { 5, 10, 20, 100 };
		protected bool bought;
		public virtual bool Bought { 
			get { return bought; }
			set { 
				bought = value; 
				// The menu counter is used first, then the gameplay counter. If neither instance
				// exists, PlayerProgression.Stats is read, incremented and assigned back. Setting
				// false changes no count.
				if(value){
					if(StatsCounter_Menu.instance != null)
						StatsCounter_Menu.instance.AddCharacterCount();
					else if(StatsCounter.instance != null)
						StatsCounter.instance.AddCharacter();
					else
					{
						Stats stats = PlayerProgression.Stats;
						stats.CharacterCount++;
						PlayerProgression.Stats = stats;
					}
				}
			}
		}
		public void SetBought(bool _bought)
		{
			this.bought = _bought; //Not good for Logic, This setter is for Managing Data of character
		}

		private int currentLevel; 
		public int CurrentLevel { 
			get { return currentLevel; }
			set { 
				currentLevel = value; 
				// The value is clamped only from above. Negative values are stored as given.
				if(currentLevel > MaxLevel)
					currentLevel = MaxLevel;
			}
		}
		/// <summary>
		/// Returns the index of the first threshold above CurrentLevel. Level 12 with {5, 10, 20,
		/// 100} gives 2, and level 0 gives 0. At level 100 or higher no entry is larger, so the
		/// result is -1.
		/// </summary>
		public int CurrentSkillLevel {get{ return SkillLevels.FindIndex(x => x > CurrentLevel ); }}
		public int CurrentExp {get;set;}
		private int currentSkillLevel;
		public virtual string Name { get { return Translatable.GetTranslation(NameLanguageKey); } }
		public virtual string Description { get { return Translatable.GetTranslation(DescriptionLanguageKey); } }
		public virtual string CharacterSkillDescription { get { return Translatable.GetTranslation(CharacterSkillDescriptionLanguageKey); }}
		public virtual int ExpForUpgradeByLevel(int level)
		{
			// level is 1-based: level 1 reads ExpForUpgrade[0]. Level 0, or a level above the
			// array length, throws.
			return ExpForUpgrade[level - 1];
		}
		public virtual void ActivateCharacterSkill(){
			Debug.Log(this.Name);
		}
		public virtual void DeactivateCharacterSkill(){}
	}
}
