/*
 * Names the four limb chains and nine effectors of a full-body biped IK setup, with left before
 * right in each pair.
 */
using System;
using UnityEngine;

namespace RootMotion.FinalIK
{
    [System.Serializable]
    public enum FullBodyBipedChain
    {
        LeftArm,
        RightArm,
        LeftLeg,
        RightLeg
    }

    [System.Serializable]
    public enum FullBodyBipedEffector
    {
        Body,
        LeftShoulder,
        RightShoulder,
        LeftThigh,
        RightThigh,
        LeftHand,
        RightHand,
        LeftFoot,
        RightFoot
    }
}
