/*
 * Empty component; attaching it adds no fields or behaviour.
 */
using UnityEngine;
using MantisLODEditor;
public class MantisLODEditorOnline : MonoBehaviour
{
}
