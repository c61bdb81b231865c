// Stand-in for Unity Standard Assets' AutoMoveAndRotate: nothing turns here; its enabled flag is what
// the game switches.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
    }
}
