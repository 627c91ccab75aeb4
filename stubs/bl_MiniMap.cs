// Stand-in for the bl_MiniMap minimap asset: the game only toggles these components' enabled flag.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
}

public class bl_MiniMapItem : MonoBehaviour
{
}
