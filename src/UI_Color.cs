/*
 * Animates obj's UI2DSprite between its starting colour and change_color through a TweenColor.
 * Init must run first to fetch the components and save origin_color. Each coroutine keeps the
 * Collider2D enabled for the tween's duration and disables it after the wait.
 */
using UnityEngine;

public class UI_Color : MonoBehaviour {
    public GameObject obj;
    public UI2DSprite sprite { get; set; }
    public TweenColor tween { get; set; }
    public Collider2D col2d { get; set; }
    public Color change_color;
    private Color origin_color;

    public void Init() {
        sprite = obj.GetComponent<UI2DSprite>();
        tween = obj.GetComponent<TweenColor>();
        col2d = obj.GetComponent<Collider2D>();
        origin_color = sprite.color;
    }

    public System.Collections.IEnumerator ColorChange(float time) {
        col2d.enabled = true;
        tween.from = origin_color;
        tween.to = change_color;
        tween.duration = time;
        // Resetting first makes each replay start from the new from value instead of where the
        // last tween ended.
        tween.ResetToBeginning();
        tween.PlayForward();
        yield return new WaitForSeconds(time);
        col2d.enabled = false;
    }

    public System.Collections.IEnumerator ColorReturn(float time) {
        col2d.enabled = true;
        tween.from = change_color;
        tween.to = origin_color;
        tween.duration = time;
        tween.ResetToBeginning();
        tween.PlayForward();
        yield return new WaitForSeconds(time);
        col2d.enabled = false;
    }
}
