// Stand-in for the game's characters, hits and attacks (global namespace), which can't be had
// here: health, stamina and eitr are plain numbers, and the animator keeps what it is told.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class HitData
{
	public Character m_attacker;
	public float m_damage;

	public Character GetAttacker() => m_attacker;

	public float GetTotalDamage() => m_damage;
}

public class Character : MonoBehaviour
{
	public float m_health = 100f;
	public float m_maxHealth = 100f;
	public bool m_blocking;
	public SEMan m_seman = new();
	public ZSyncAnimation m_zanim = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Damage(HitData hit) => m_health -= hit.GetTotalDamage();

	public void Heal(float hp, bool showText = true) => m_health = System.Math.Min(m_health + hp, m_maxHealth);

	public bool IsDead() => m_health <= 0f;

	public bool InMinorAction() => false;
}

public class Humanoid : Character
{
	public Inventory m_inventory = new();
	public ItemDrop.ItemData m_rightItem;
	public ItemDrop.ItemData m_leftItem;
	public Attack m_currentAttack;
	public float m_attackDrawPercentage;

	public ItemDrop.ItemData GetCurrentWeapon() => m_rightItem ?? m_leftItem;

	public Inventory GetInventory() => m_inventory;

	public void UnequipItem(ItemDrop.ItemData item, bool triggerEquipEffects = true)
	{
		if (m_rightItem == item) m_rightItem = null;
		if (m_leftItem == item) m_leftItem = null;
	}

	/// <summary>
	/// This stub always returns true. The game's StartAttack returns false when the character can't
	/// start the attack, such as while it is already attacking.
	/// </summary>
	public bool StartAttack(Character target, bool secondaryAttack)
	{
		ItemDrop.ItemData weapon = GetCurrentWeapon();
		m_currentAttack = secondaryAttack ? weapon.m_shared.m_secondaryAttack : weapon.m_shared.m_attack;
		m_attackDrawPercentage = GetAttackDrawPercentage();
		return true;
	}

	/// <summary>The stand-in game draws no bow of its own.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetAttackDrawPercentage() => 0f;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsDrawingBow() => false;
}

public class Player : Humanoid
{
	public static Player m_localPlayer;
	public float m_stamina = 100f;
	public float m_eitr = 100f;
	public bool m_secondaryAttackHold;
	public bool m_attached;
	public bool m_noPlacementCost;
	public CraftingStation m_currentStation;

	/// <summary>The stand-in reads no input: the postfixes act on m_secondaryAttackHold.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PlayerAttackInput(float dt)
	{
	}

	public bool IsAttached() => m_attached;
	public bool HaveStamina(float amount = 0f) => m_stamina > amount;
	public bool HaveEitr(float amount = 0f) => m_eitr > amount;
	public void UseStamina(float v) => m_stamina -= v;
	public void UseEitr(float v) => m_eitr -= v;
	public float GetEquipmentAttackStaminaModifier() => 0f;
	/// <summary>
	/// Every skill gives 0 here, whereas the game's GetSkillFactor gives the player's skill level
	/// as a fraction of its maximum.
	/// </summary>
	public float GetSkillFactor(Skills.SkillType skill) => 0f;
	public CraftingStation GetCurrentCraftingStation() => m_currentStation;
	public bool NoCostCheat() => m_noPlacementCost;
	public long GetPlayerID() => 1L;
	public string GetPlayerName() => name;

	public void Message(MessageHud.MessageType type, string msg) => Debug.Log(msg);

	public bool HaveRequirements(Recipe recipe, bool discover, int qualityLevel, int amount = 1)
	{
		foreach (Piece.Requirement requirement in recipe.m_resources)
			if (m_inventory.m_inventory.Where(i => i.m_shared.m_name == requirement.m_resItem.m_itemData.m_shared.m_name).Sum(i => i.m_stack) < requirement.GetAmount(qualityLevel) * amount)
				return false;
		return true;
	}

	public void ConsumeResources(Piece.Requirement[] requirements, int qualityLevel, int itemQuality = -1, int multiplier = 1)
	{
		foreach (Piece.Requirement requirement in requirements)
			m_inventory.RemoveItem(requirement.m_resItem.m_itemData.m_shared.m_name, requirement.GetAmount(qualityLevel) * multiplier);
	}
}

public class Attack
{
	public string m_drawAnimationState = "";
	public float m_drawDurationMin;
	public float m_drawStaminaDrain;
	public float m_drawEitrDrain;

	public bool StartDraw(Humanoid character, ItemDrop.ItemData weapon) => true;
}

public class Skills
{
	public enum SkillType
	{
		None,
		Bows,
	}
}

public class SEMan
{
	/// <summary>The stand-in has no status effects to change the stamina use.</summary>
	public void ModifyAttackStaminaUsage(float baseStaminaUse, ref float staminaUse, bool minZero = true)
	{
	}
}

public class ZSyncAnimation
{
	public readonly Dictionary<string, bool> m_bools = new();
	public readonly Dictionary<string, float> m_floats = new();

	public void SetBool(string name, bool value) => m_bools[name] = value;
	public void SetFloat(string name, float value) => m_floats[name] = value;
}
