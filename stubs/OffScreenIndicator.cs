// Stand-in for the off-screen indicator package: keeps the targets it tracks and prints changes.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    public class OffScreenIndicator : MonoBehaviour
    {
        public readonly Dictionary<Transform, int> targets = new Dictionary<Transform, int>();

        public void AddIndicator(Transform target, int indicatorID)
        {
            targets[target] = indicatorID;
            Debug.Log("Indicator: tracking " + target.name);
        }

        public void RemoveIndicator(Transform target)
        {
            targets.Remove(target);
            Debug.Log("Indicator: dropped " + target.name);
        }
    }
}
