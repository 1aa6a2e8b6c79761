// Replaces the ragdoll get-up sample's RagdollHelper script: only its enabled flag is used.
using UnityEngine;

public class RagdollHelper : MonoBehaviour
{
}
