/*
 * Spawns NumberOfNPC yellow "@" labels at the world origin when the scene starts, to compare text
 * rendering cost. A SpawnType of 0 creates TextMeshPro components; any other value creates legacy
 * TextMesh components that take their font and material from TheFont.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;

        void Awake()
        {
        }

        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // Spawn New TextMeshPro Object.
                if (SpawnType == 0)
                {
                    // Each label gets its own new GameObject, so twelve NPCs produce twelve
                    // objects stacked at the origin.
                    TextMeshPro tmpro = new GameObject().AddComponent<TextMeshPro>();
                    tmpro.transform.position = new Vector3(0, 0, 0);
                    tmpro.alignment = TextAlignmentOptions.Center;
                    tmpro.fontSize = 96;
                    tmpro.text = "@";
                    tmpro.color = new Color32(255, 255, 0, 255);
                }
                else // Spawn New game object with TextMesh attached.
                {
                    TextMesh textMesh = new GameObject().AddComponent<TextMesh>();
                    textMesh.transform.position = new Vector3(0, 0, 0);
                    // The renderer must share the font's material, or the TextMesh glyphs do not
                    // draw with TheFont; this branch therefore needs TheFont assigned.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
    }
}
