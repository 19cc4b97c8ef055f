/*
 * Boss fence variant that adds nothing to the behaviour inherited from Boss_fence.
 */
using UnityEngine;

public class Bunny_canon_fence : Boss_fence
{
}
