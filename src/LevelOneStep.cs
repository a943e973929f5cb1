/*
 * Serializable data for one level step: a bag flag, its StepConfig list and the cube names held in
 * the bag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using LitJson;

[Serializable]
public class LevelOneStep
{
    [LabelText("袋子")]
    public bool IsBag;
    [Searchable, LabelText("步骤")]
    public List<StepConfig> OneStepConfigs = new List<StepConfig>();

    [Searchable, LabelText("袋子内方块")]
    public List<string> BagCubes = new List<string>();
}
