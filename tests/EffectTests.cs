/*
 * Each test resets the static engine, builds a single effect through Engine.Load, then advances
 * engine time and checks the effect's state. The checks use ranges rather than exact values.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EffectTests
{
	[Fact]
	public void ExplosionShrinksAlongItsCurveThenGoesBackToThePool()
	{
		Explosion explosion = null;
		Engine.Reset();
		Engine.Load(() =>
		{
			explosion = new GameObject("Explosion").AddComponent<Explosion>();
			explosion.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.8f), new Keyframe(1, 1));
			explosion.duration = 2;
		});
		// Half a second of a 2-second run is a quarter through, where the curve gives 0.4; the
		// range around 0.6 expects the scale to be one minus that.
		Engine.Advance(0.5f);
		Assert.InRange(explosion.transform.localScale.x, 0.55f, 0.62f);
		// At 1.9 seconds the explosion is still active, and by 2.1 seconds, past its duration, it
		// has been switched off.
		Engine.Advance(1.4f);
		Assert.True(explosion.gameObject.activeSelf);
		Engine.Advance(0.2f);
		Assert.False(explosion.gameObject.activeSelf);
	}

	[Fact]
	public void FadeInSpriteRaisesAlphaFromZeroToOneOverASecond()
	{
		tk2dSprite sprite = null;
		Engine.Reset();
		Engine.Load(() =>
		{
			sprite = new GameObject("FadeInSprite").AddComponent<tk2dSprite>();
			sprite.gameObject.AddComponent<FadeInSprite>();
		});
		Engine.Advance(0.48f);
		Assert.InRange(sprite.color.a, 0.49f, 0.51f);
		Engine.Advance(1);
		// The upper bound of 1.03 lets alpha slightly overshoot 1 rather than requiring it to stop
		// exactly there.
		Assert.InRange(sprite.color.a, 1, 1.03f);
	}

	[Fact]
	public void FadeInFadesTheTextDownAtItsIntensityThenBackUp()
	{
		Engine.Reset();
		Engine.Load(() =>
		{
			new GameObject("FadeText").AddComponent<TextMesh>();
			GameObject.Find("FadeText").AddComponent<FadeOutAndDestroy>().intensity = 2;
		});
		TextMesh text = GameObject.Find("FadeText").GetComponent<TextMesh>();
		Engine.Advance(1);
		// Before FadeIN the text stays fully opaque.
		Assert.Equal(1, text.color.a);
		GameObject.Find("FadeText").SendMessage("FadeIN");
		Engine.Advance(0.24f);
		// At intensity 2, alpha falls about 2 per second: 1 - 2 * 0.24 = 0.52. By 0.74 seconds it
		// has turned back up to between 0.4 and 0.5.
		Assert.InRange(text.color.a, 0.5f, 0.53f);
		Engine.Advance(0.5f);
		Assert.InRange(text.color.a, 0.4f, 0.5f);
	}
}
