// Stand-in for Unity's Animator: plays a list of (state, seconds) that the host gives, in a loop;
// a trigger jumps to the state of that name.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash;
    }

    public class Animator : Behaviour
    {
        List<(string state, float seconds)> states = new List<(string, float)>();
        int current;
        float elapsed;

        public void SetStates(params (string state, float seconds)[] list) => states = new List<(string, float)>(list);

        string State => states.Count == 0 ? null : states[current].state;

        /// <summary>
        /// Jumps straight to the named state, unlike Unity, where a trigger only sets a parameter
        /// that the controller's transitions read.
        /// </summary>
        public void SetTrigger(string name)
        {
            int index = states.FindIndex(s => s.state == name);
            if (index < 0) return;
            current = index;
            elapsed = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { fullPathHash = StringToHash("Base Layer." + State) };

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name ?? "") hash = unchecked(hash * 31 + c);
            return hash;
        }

        void Update()
        {
            if (states.Count == 0) return;
            elapsed += Time.deltaTime;
            if (elapsed < states[current].seconds) return;
            elapsed = 0;
            current = (current + 1) % states.Count;
        }
    }
}
