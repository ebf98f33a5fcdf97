/*
 * Holds resource path strings for buff, hit and skill effects, plus two factories that instantiate
 * one of them by url. The first factory attaches the effect to a given object, centred and shrunk.
 * The second places the effect in the scene's shared effect box at a local point. Callers pick a
 * path constant and pass it in, and ObjectProp.Instantiate does the loading.
 */
using UnityEngine;

public class Effect {
	/// <summary>
	/// buff动作
	/// </summary>
	public static readonly string IceBuff1 = "Effect/Buff/Loop/Ice/Ice1";
	public static readonly string IceBuff2 = "Effect/Buff/Loop/Ice/Ice2";
	public static readonly string PhysicalBuff1 = "Effect/Buff/Loop/Physical/Stun/Stun";
	public static readonly string ThunderBuff1 = "Effect/Buff/Loop/Thunder/Thunder1";
	public static readonly string FireBuff1 = "Effect/Buff/Loop/Fire/Fire1";
	public static readonly string FireBuff2 = "Effect/Buff/Loop/Fire/FireEffect2";
	/// <summary>
	/// Recovery to Recovery4 sit under Effect/Skill even though they are listed among the buff
	/// paths. A heading here does not tie a path to a folder.
	/// </summary>
	public static readonly string Recovery = "Effect/Skill/Recovery/Recovery";
	public static readonly string Recovery2 = "Effect/Skill/Recovery/Recovery2";
	public static readonly string Recovery3 = "Effect/Skill/Recovery/Recovery3";
	public static readonly string Recovery4 = "Effect/Skill/Recovery/Recovery4";
	public static readonly string Invincible = "Effect/Buff/Loop/Buff2/Invincible";
	public static readonly string Speed = "Effect/Buff/Loop/Buff1/Speed";
	public static readonly string AttackOnceBuff = "Effect/Buff/Once/Attack";
	public static readonly string DefenseOnceBuff = "Effect/Buff/Once/Defense";
	public static readonly string Hit1 = "Effect/Hit/Hit1";
	public static readonly string Hit2 = "Effect/Hit/Hit2";

	/// <summary>
	/// 技能动作
	/// </summary>
	public static readonly string Boom3 = "Effect/Skill/Boom/Boom3/Boom3";
	public static readonly string Skull = "Effect/Skill/Dark/Skull";
	//Ice
	public static readonly string MapBoomIce = "Effect/Skill/Ice/MapBoomIce";
	//Fire
	public static readonly string MapBoomFire = "Effect/Skill/Fire/MapBoomFire";
	//Thunder
	public static readonly string MapBoomThunder = "Effect/Skill/Thunder/MapBoomThunder";
	//Earth
	public static readonly string EarthBoom = "Effect/Skill/Earth/EarthBoom";
	public static readonly string EarthBoom1 = "Effect/Skill/Earth/EarthBoom1";
	public static readonly string EarthQuake = "Effect/Skill/Earth/EarthQuake";
	//Thunder
	public static readonly string ThunderCircle1 = "Effect/Skill/Thunder/Thunder1";
	public static readonly string Lightning = "Effect/Skill/Thunder/Lightning/LightningPreb";
	public static readonly string LightningIce = "Effect/Skill/Thunder/Lightning/LightningIce";
	public static readonly string LightningFire = "Effect/Skill/Thunder/Lightning/LightningFire";
	//Dark
	public static readonly string DarkBoom = "Effect/Skill/Dark/Boom4";
	public static readonly string DarkCircle = "Effect/Skill/Dark/DarkCircle";
	//Fire
	public static readonly string FireBoom1 = "Effect/Skill/Fire/Boom1";
	public static readonly string FireBoom3 = "Effect/Skill/Fire/Boom3";
	public static readonly string FireBoom4 = "Effect/Skill/Fire/Boom4";
	public static readonly string FireBoom5_1 = "Effect/Skill/Fire/Boom5_1";
	public static readonly string FireBoom5_2 = "Effect/Skill/Fire/Boom5_2";
	public static readonly string Roar = "Effect/Skill/Fire/Roar";
	public static readonly string Boxing = "Effect/Skill/Fire/Boxing";
	public static readonly string FireBall = "Effect/Skill/Fire/FireBall";
	public static readonly string FireSea = "Effect/Skill/Fire/FireSea";
	//Ice
	public static readonly string IceBoom1 = "Effect/Skill/Ice/Boom1";
	public static readonly string IceBoom3 = "Effect/Skill/Ice/Boom3";
	public static readonly string IceBoom7 = "Effect/Skill/Ice/Boom7";
	public static readonly string IceBlast_1 = "Effect/Skill/Ice/IceBlast_1";
	public static readonly string IceBlast_2 = "Effect/Skill/Ice/IceBlast_2";
	public static readonly string IceBigBall = "Effect/Skill/Ice/IceBigBall";
	public static readonly string IceGravitation = "Effect/Skill/Ice/IceGravitation";
	public static readonly string IceRadiation = "Effect/Skill/Ice/Radiation";
	//Thunder
	public static readonly string ThunderBoom3 = "Effect/Skill/Thunder/Boom3";
	public static readonly string ThunderBoom = "Effect/Skill/Thunder/ThunderBoom";
	public static readonly string ThunderLine = "Effect/Skill/Thunder/ThunderLine";
	public static readonly string ThunderBlast = "Effect/Skill/Thunder/ThunderBlast";
	public static readonly string ThunderShock = "Effect/Skill/Thunder/ThunderShock";
	public static readonly string ThunderGravitation = "Effect/Skill/Thunder/ThunderGravitation";
	//FireThunder
	public static readonly string FireThunder1 = "Effect/Skill/FireThunder/FireThunder1";
	public static readonly string FireThunder2 = "Effect/Skill/FireThunder/FireThunder2";
	//IceFire
	public static readonly string IceFire1 = "Effect/Skill/IceFire/IceFire1";
	//IceThunder
	public static readonly string IceThunder1 = "Effect/Skill/IceThunder/IceThunder1";
	//SprayFire
	public static readonly string SprayFire = "Effect/Skill/SprayFire/SprayFire";

	#region shield
	/// <summary>
	/// The shield and Revive entries use the same Buff/Loop and Skill folders as the fields above.
	/// The region only groups them in the editor.
	/// </summary>
	public static readonly string FireShield1 = "Effect/Buff/Loop/Fire/FireShield1";
	public static readonly string IceShield1 = "Effect/Buff/Loop/Ice/IceShield1";
	public static readonly string ThunderShield1 = "Effect/Buff/Loop/Thunder/ThunderShield1";
	public static readonly string NaturalShield1 = "Effect/Buff/Loop/Natural/NaturalShield1";
	public static readonly string Revive = "Effect/Skill/Natural/Revive";
	#endregion

	/// <summary>
	/// Parents the new effect under obj and then zeroes its offset. For UI elements with a
	/// RectTransform this sets anchoredPosition3D, which is measured from the anchors; otherwise it
	/// sets localPosition.
	/// </summary>
	public static GameObject CreateEffect(string url, GameObject obj) {
		GameObject effectObj = ObjectProp.Instantiate(url, Vector3.zero, Quaternion.identity, obj.transform);
		RectTransform rect = effectObj.transform.GetComponent<RectTransform>();
		if (rect) {
			rect.anchoredPosition3D = Vector3.zero;
		} else {
			effectObj.transform.localPosition = Vector3.zero;
		}

		// When obj has a non-zero scale on all three axes, the effect keeps its proportions at
		// 1/200 size, so a local scale of (100, 100, 100) becomes (0.5, 0.5, 0.5). If any axis of
		// obj is zero, the effect gets zero scale and is not drawn. The check reads obj's scale
		// but divides the effect's own scale.
		if (obj.transform.localScale.x != 0 && obj.transform.localScale.y != 0 && obj.transform.localScale.z != 0) {
			effectObj.transform.localScale = new Vector3(effectObj.transform.localScale.x / 200, effectObj.transform.localScale.y / 200, effectObj.transform.localScale.z / 200);
		} else {
			effectObj.transform.localScale = Vector3.zero;
		}
		return effectObj;
	}

	/// <summary>
	/// Puts the effect in SceneManager's shared effectBox, with point as a local position inside
	/// that box. The scale stays as instantiated.
	/// </summary>
	public static GameObject CreateEffect(string url, Vector3 point) {
		GameObject effectObj = ObjectProp.Instantiate(url, SceneManager.Instance.effectBox);
		effectObj.transform.localPosition = point;
		return effectObj;
	}
}
