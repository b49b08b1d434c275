/*
 * Alternates a renderer's main texture between two horizontal offsets on a timer, using a
 * coroutine that starts on enable and stops on disable through the stored enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowWallAnimation : MonoBehaviour
{
    private Material mat;
    private IEnumerator animation;
    public float periodSeconds = 0.5f;
    public float matOffsetX = 0.2f;

    // Use this for initialization
    void OnEnable()
    {
        mat = GetComponent<Renderer>().material;

        StartCoroutine(animation = AnimateMaterial());
    }

    void OnDisable()
    {
        StopCoroutine(animation);
    }

    IEnumerator AnimateMaterial()
    {
        while (true)
        {
            // Each cycle holds offset 0 and then matOffsetX for periodSeconds each, so the
            // defaults give a one-second loop; re-enabling restarts at offset 0.
            mat.SetTextureOffset("_MainTex", new Vector2(0f, 0f));

            yield return new WaitForSeconds(periodSeconds);

            mat.SetTextureOffset("_MainTex", new Vector2(matOffsetX, 0f));

            yield return new WaitForSeconds(periodSeconds);
        }
    }
}
