// Stand-in for the game's items, recipes, stations and converters (global namespace), which can't
// be had here: only what the project uses.
using System.Collections.Generic;
using UnityEngine;

public class ItemDrop : MonoBehaviour
{
	public ItemData m_itemData = new();

	public class ItemData
	{
		public SharedData m_shared = new();
		public GameObject m_dropPrefab;
		public int m_stack = 1;
		public int m_quality = 1;
		public int m_variant;
		public Vector2i m_gridPos;

		public ItemData Clone() => (ItemData)MemberwiseClone();

		/// <summary>
		/// This is true whenever m_secondaryAttack is set, and it is unset by default. The game
		/// instead checks that the secondary attack names an attack animation.
		/// </summary>
		public bool HaveSecondaryAttack() => m_shared.m_secondaryAttack != null;

		public class SharedData
		{
			public string m_name = "";
			public string m_description = "";
			public Skills.SkillType m_skillType;
			public Attack m_attack = new();
			public Attack m_secondaryAttack;
			public EffectList m_holdStartEffect = new();
		}
	}
}

public class Recipe : Object
{
	public ItemDrop m_item;
	public int m_amount = 1;
	public CraftingStation m_craftingStation;
	public int m_minStationLevel = 1;
	public bool m_requireOnlyOneIngredient;
	public Piece.Requirement[] m_resources = new Piece.Requirement[0];
}

public class Piece : MonoBehaviour
{
	public class Requirement
	{
		public ItemDrop m_resItem;
		public int m_amount = 1;
		public int m_amountPerLevel = 1;
		public bool m_recover = true;
		public bool m_upgraderResource;

		/// <summary>An upgrader resource costs m_amount at every level.</summary>
		public int GetAmount(int qualityLevel) =>
			m_upgraderResource || qualityLevel <= 1 ? m_amount : (qualityLevel - 1) * m_amountPerLevel;
	}
}

public class CraftingStation : MonoBehaviour
{
	public bool m_upgrader;
	public EffectList m_craftItemDoneEffects = new();
}

public class EffectList
{
	/// <summary>The stand-in has no effects to spawn.</summary>
	public void Create(Vector3 basePos, Quaternion baseRot, Transform baseParent = null, float scale = 1f, int variant = -1, ZDOID spawnOwner = default)
	{
	}
}

public class Smelter : MonoBehaviour
{
	public List<ItemConversion> m_conversion = new();

	public class ItemConversion
	{
		public ItemDrop m_from;
		public ItemDrop m_to;
	}
}
