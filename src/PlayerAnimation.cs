/*
 * Animates the player's mesh by swapping texture frames and drives a flashing effect through
 * material float properties. Update runs SwitchAnimation, which picks a frame range from
 * PlayerControl.superMan and the current frame and lets PlayAnimation step through it. It then
 * runs ShiningFX, which pulses a value between 0 and 1 after ShiningStart is called. The shining
 * flag and the frame counter are static, so PlayerControl can read shiningStart and avoid
 * restarting an effect that is already running.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerAnimation : MonoBehaviour
{
    public Texture[] textures;

    public float frameTime = 0.05f;

    public int shiningIterationMax = 1;

    public float shiningSpeed = 10;

    public bool shiningOpacity;

    [NonSerialized]
    public static float shining;

    [NonSerialized]
    public static bool shiningStart;

    /// <summary>
    /// Current texture index. It is static and shared, and it also tells SwitchAnimation which
    /// range to continue. textures must hold at least 14 entries, since index 13 is used.
    /// </summary>
    [NonSerialized]
    public static int frameCount;

    private float frameTimeStep;

    private float shiningTurn;

    private int shiningIteration;

    public virtual void Start()
    {
        shining = 0;
        shiningStart = false;
        frameTimeStep = 0;
        frameCount = 0;
        shiningTurn = 1;
        shiningIteration = 0;
    }

    public virtual void Update()
    {
        SwitchAnimation();
        ShiningFX();
    }

    public virtual void PlayAnimation(int min, int max, bool invert, bool turn)
    {
        // Flipping the local x scale mirrors the mesh; ranges called with turn set to false always
        // face right.
        if (PlayerControl.turnLeft && turn)
        {
            Vector3 leftScale = transform.localScale;
            leftScale.x = -1;
            transform.localScale = leftScale;
        }
        else
        {
            Vector3 rightScale = transform.localScale;
            rightScale.x = 1;
            transform.localScale = rightScale;
        }
        // A frame advances only after frameTime seconds have built up; with 0.05 that is about 20
        // frames a second.
        if (frameTimeStep < frameTime)
        {
            frameTimeStep += Time.deltaTime;
        }
        else
        {
            frameTimeStep = 0;
            if (!invert)
            {
                frameCount++;
                if (frameCount > max)
                {
                    frameCount = min;
                }
            }
            else
            {
                frameCount--;
                if (frameCount < min)
                {
                    frameCount = max;
                }
            }
            renderer.material.mainTexture = textures[frameCount];
        }
    }

    public virtual void SwitchAnimation()
    {
        if (PlayerControl.superMan)
        {
            PlayAnimation(10, 13, false, false);
        }
        else
        {
            // When superMan ends with frameCount in 10..13, the frames step back down to 6. Once
            // frameCount is 6, the forward 0..5 range takes over, and its next step, 7, wraps to
            // 0.
            if (frameCount > 6)
            {
                PlayAnimation(6, 13, true, false);
            }
            else
            {
                PlayAnimation(0, 5, false, true);
            }
        }
    }

    /// <summary>
    /// Plays the legacy clip PL_01 and waits for its length. It then moves the parent back to (5,
    /// 0, -1.5) and deactivates both this object and the parent.
    /// </summary>
    public virtual IEnumerator GameOver()
    {
        animation.Play("PL_01");
        yield return new WaitForSeconds(animation["PL_01"].length);
        animation.Stop();
        transform.parent.position = new Vector3(5, 0, -1.5f);
        gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);
    }

    public virtual void ShiningFX()
    {
        if (shiningStart && shiningIteration < shiningIterationMax)
        {
            // shining climbs at shiningSpeed per second to 1, then falls back to 0, and each
            // return to 0 counts as one iteration. Clamping makes the exact 0 and 1 checks
            // reachable. At speed 20 one cycle lasts about 0.1 s, so ShiningStart(20, 8, true)
            // blinks for roughly 0.8 s.
            shining += shiningTurn * shiningSpeed * Time.deltaTime;
            shining = Mathf.Clamp(shining, 0, 1);
            if (shining == 0)
            {
                shiningTurn = 1;
                shiningIteration++;
            }
            else
            {
                if (shining == 1)
                {
                    shiningTurn = -1;
                }
            }
            if (shiningOpacity)
            {
                // Opacity mode fades the mesh out as shining rises; otherwise shining is written
                // directly.
                renderer.material.SetFloat("_Opacity", 1 - shining);
            }
            else
            {
                renderer.material.SetFloat("_Shining", shining);
            }
        }
        // Resets the material and the counter so the next ShiningStart begins a new run.
        if (shiningIteration >= shiningIterationMax)
        {
            ShiningEnd();
            shiningIteration = 0;
            shiningStart = false;
        }
    }

    /// <summary>
    /// Overwrites the inspector values. Callers in PlayerControl check shiningStart first, so a
    /// running effect keeps its settings.
    /// </summary>
    public virtual void ShiningStart(float speed, int max, bool state)
    {
        shiningSpeed = speed;
        shiningIterationMax = max;
        shiningOpacity = state;
        shiningStart = true;
    }

    public virtual void ShiningEnd()
    {
        renderer.material.SetFloat("_Opacity", 1);
        renderer.material.SetFloat("_Shining", 0);
    }
}
