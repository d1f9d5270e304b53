/*
 * Sets or animates a layer's opacity through a TweenAlpha. Init jumps to a given alpha almost at
 * once. FadeIn and FadeOut run for duration seconds, enabling the tween object's Collider2D before
 * fading in and disabling it after fading out.
 */
using UnityEngine;

[RequireComponent(typeof(TweenAlpha))]
public class UI_Fade : MonoBehaviour {
    public TweenAlpha tween;

    public void Init(float alpha) {
        tween.from = 0f;
        tween.to = alpha;
        // A near-zero duration makes the change effectively instant while still going through the
        // tween; SetBlackScreen passes 1 for a fully opaque layer.
        tween.duration = 0.001f;
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    /// <summary>
    /// 透明から半透明
    /// </summary>
    /// <param name="duration"></param>
    /// <returns></returns>
    public System.Collections.IEnumerator FadeIn(float duration = 1.0f, float alpha = 0f) {
        if (this.tween.GetComponent<Collider2D>() != null) { // 当たり判定取得
            Collider2D col = this.tween.GetComponent<Collider2D>();
            col.enabled = true;
        }
        // alpha is the starting opacity, so FadeIn(0.5f, 0.3f) goes from 0.3 to 1 over half a
        // second.
        tween.from = alpha;
        tween.to = 1f;
        tween.duration = duration;
        tween.ResetToBeginning();
        tween.PlayForward();
        yield return new WaitForSeconds(duration);
    }

    /// <summary>
    /// 半透明から透明
    /// </summary>
    /// <param name="duration"></param>
    /// <returns></returns>
    public System.Collections.IEnumerator FadeOut(float duration, float alpha = 1f) {
        tween.from = alpha;
        tween.to = 0f;
        tween.duration = duration;
        tween.ResetToBeginning();
        tween.PlayForward();
        yield return new WaitForSeconds(duration);
        if (this.tween.GetComponent<Collider2D>() != null) { // 当たり判定取得
            Collider2D col = this.tween.GetComponent<Collider2D>();
            col.enabled = false;
        }
    }
}
