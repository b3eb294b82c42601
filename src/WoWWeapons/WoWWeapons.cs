/*
 * Gives three named bows a hold-to-draw secondary attack for the local player. The input postfix
 * keeps the draw in BowSecondaryDraw's static fields, drains stamina and eitr while the secondary
 * button is held, and starts the attack on release. The other two postfixes report that state as
 * the draw percentage and the drawing flag. While overrideActive is set, the percentage comes from
 * the value captured at release.
 */
using HarmonyLib;
using UnityEngine;

namespace WoWWeapons;

/// <summary>
/// drawTime is -1 when disarmed, and a new draw then needs the secondary button released first. It
/// is 0 when armed and holds the seconds drawn when positive.
/// </summary>
internal static class BowSecondaryDraw
{
	internal static readonly string[] BowPrefabNames = { "Deathwhisper_TCA", "Thoridal_TCA", "BlackBow_TCA" };
	internal static float drawTime = -1f;
	internal static float livePct;
	internal static bool overrideActive;
	internal static float overridePct;

	internal static bool IsOurBow(ItemDrop.ItemData weapon)
	{
		if (weapon?.m_dropPrefab == null || !weapon.HaveSecondaryAttack()) return false;
		string name = weapon.m_dropPrefab.name;
		foreach (string bow in BowPrefabNames)
			if (name == bow)
				return true;

		return false;
	}
}

[HarmonyPatch(typeof(Player), nameof(Player.PlayerAttackInput))]
internal static class BowSecondary_Input_Patch
{
	private static void Postfix(Player __instance, float dt)
	{
		if (__instance != Player.m_localPlayer) return;

		ItemDrop.ItemData weapon = __instance.GetCurrentWeapon();
		if (!BowSecondaryDraw.IsOurBow(weapon))
		{
			BowSecondaryDraw.drawTime = -1f;
			BowSecondaryDraw.livePct = 0f;
			return;
		}

		Attack sec = weapon.m_shared.m_secondaryAttack;
		string animState = sec.m_drawAnimationState;

		if ((__instance.m_blocking || __instance.InMinorAction()) || __instance.IsAttached())
		{
			BowSecondaryDraw.drawTime = -1f;
			BowSecondaryDraw.livePct = 0f;
			if (!string.IsNullOrEmpty(animState)) __instance.m_zanim.SetBool(animState, false);
			return;
		}

		float pct = DrawPercent(__instance, weapon, sec);
		BowSecondaryDraw.livePct = pct;

		float baseDrain = sec.m_drawStaminaDrain;
		// Drain is halved once the draw is full, then scaled by equipment and by status effects.
		if (pct >= 1f) baseDrain *= 0.5f;
		float drain = baseDrain + baseDrain * __instance.GetEquipmentAttackStaminaModifier();
		__instance.m_seman.ModifyAttackStaminaUsage(drain, ref drain, true);
		bool staminaOk = drain <= 0f || __instance.HaveStamina();
		bool eitrOk = sec.m_drawEitrDrain <= 0f || __instance.HaveEitr();

		if (BowSecondaryDraw.drawTime < 0f)
		{
			// Stays disarmed while the button is still held, so a cancelled draw cannot resume
			// without a release.
			if (__instance.m_secondaryAttackHold) return;
			BowSecondaryDraw.drawTime = 0f;
		}
		else if (__instance.m_secondaryAttackHold && staminaOk)
		{
			if (BowSecondaryDraw.drawTime == 0f)
			{
				if (!sec.StartDraw(__instance, weapon))
				{
					BowSecondaryDraw.drawTime = -1f;
					return;
				}

				weapon.m_shared.m_holdStartEffect.Create(__instance.transform.position, Quaternion.identity,
					__instance.transform);
			}

			BowSecondaryDraw.drawTime += Time.fixedDeltaTime;

			BowSecondaryDraw.livePct = DrawPercent(__instance, weapon, sec);

			if (!string.IsNullOrEmpty(animState))
			{
				__instance.m_zanim.SetBool(animState, true);
				__instance.m_zanim.SetFloat("drawpercent", BowSecondaryDraw.livePct);
			}

			__instance.UseStamina(drain * dt);
			__instance.UseEitr(sec.m_drawEitrDrain * dt);
		}
		else
		{
			// Reached on release, or while the button is held once stamina runs short. In that
			// case no attack fires and the draw just resets to armed.
			if (BowSecondaryDraw.drawTime <= 0f) return;

			if (staminaOk && eitrOk)
			{
				// The pct from before this frame's increment is returned by
				// GetAttackDrawPercentage during StartAttack. The finally block clears the flag
				// even if StartAttack throws.
				BowSecondaryDraw.overridePct = pct;
				BowSecondaryDraw.overrideActive = true;
				try
				{
					__instance.StartAttack(null, true);
				}
				finally
				{
					BowSecondaryDraw.overrideActive = false;
				}
			}

			if (!string.IsNullOrEmpty(animState)) __instance.m_zanim.SetBool(animState, false);

			BowSecondaryDraw.drawTime = 0f;
			BowSecondaryDraw.livePct = 0f;
		}
	}

	/// <summary>
	/// Draw time scales from m_drawDurationMin at no skill down to 20% of it at full skill. For
	/// example, a 2s minimum with skill factor 0.5 gives 1.2s, so 0.6s drawn returns 0.5.
	/// </summary>
	private static float DrawPercent(Player p, ItemDrop.ItemData weapon, Attack sec)
	{
		if (BowSecondaryDraw.drawTime <= 0f) return 0f;
		float skillFactor = p.GetSkillFactor(weapon.m_shared.m_skillType);
		float dur = Mathf.Lerp(sec.m_drawDurationMin, sec.m_drawDurationMin * 0.2f, skillFactor);
		return dur <= 0f ? 1f : Mathf.Clamp01(BowSecondaryDraw.drawTime / dur);
	}
}

[HarmonyPatch(typeof(Humanoid), nameof(Humanoid.GetAttackDrawPercentage))]
internal static class BowSecondary_DrawPercent_Patch
{
	private static void Postfix(Humanoid __instance, ref float __result)
	{
		if (BowSecondaryDraw.overrideActive)
		{
			__result = BowSecondaryDraw.overridePct;
			return;
		}

		if (__instance != Player.m_localPlayer) return;
		if (BowSecondaryDraw.drawTime <= 0f) return;
		if (!BowSecondaryDraw.IsOurBow(__instance.GetCurrentWeapon())) return;
		__result = BowSecondaryDraw.livePct;
	}
}

[HarmonyPatch(typeof(Humanoid), nameof(Humanoid.IsDrawingBow))]
internal static class BowSecondary_IsDrawing_Patch
{
	private static void Postfix(Humanoid __instance, ref bool __result)
	{
		if (__result) return;
		if (__instance != Player.m_localPlayer) return;
		if (BowSecondaryDraw.drawTime > 0f) __result = true;
	}
}
