/*
 * Holds serializable settings for one timed effect: prefab, start time in seconds, position,
 * rotation, scale, sorting layer and order, plus editor foldout states.
 */
using UnityEngine;

/** Effect data holder.
 * */
[System.Serializable]
public class EffectData
{
    public float    m_fTimeSec      = 0;
    public GameObject m_goEffect     = null;
    public Vector3   m_goPos        = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3   m_goRotation   = new Vector3(0.0f, 0.0f, 0.0f);
    /// <summary>
    /// Scale defaults to 1 on each axis, unlike the zero position and rotation.
    /// </summary>
    public Vector3   m_goScale      = new Vector3(1.0f, 1.0f, 1.0f);
    public int      m_SortingLayerID = 0;
    public int      m_SortingOrder   = 0;
    public bool     m_bFoldoutOpen      = true;
    public bool     m_bTransformFoldout = true;
    public bool     m_bSortingFoldout   = true;
}
