// Stand-in for the GAF animation plug-in (GAF.Core, GAFInternal.Core), which can't be had here. The
// art is missing, so a clip's timeline is a blank placeholder: 8 parts, part_N covering frames
// (N-1)×partLength+1 to N×partLength, and "Default" the whole timeline. A clip moves one frame per
// engine frame; Once and None stop at the sequence's end, Loop goes back to its start.
using UnityEngine;

namespace GAFInternal.Core
{
    public enum GAFWrapMode { Once, Loop, None }
}

namespace GAF.Core
{
    using GAFInternal.Core;

    public class GAFSequence
    {
        public string name;
        public uint startFrame, endFrame;
    }

    public class GAFMovieClip : MonoBehaviour
    {
        // The scene may give a clip shorter parts (the shooting-range panels use 15).
        public uint partLength = 30;

        string sequence = "Default";
        uint frame = 1;
        bool playing = true;
        GAFWrapMode mode = GAFWrapMode.Loop;

        public GAFSequence currentSequence
        {
            get
            {
                GAFSequence ss = new GAFSequence { name = sequence, startFrame = 1, endFrame = 8 * partLength };
                if (sequence.StartsWith("part_"))
                {
                    uint nn = uint.Parse(sequence.Substring(5));
                    ss.startFrame = (nn - 1) * partLength + 1;
                    ss.endFrame = nn * partLength;
                }
                return ss;
            }
        }

        public uint currentFrameNumber => frame;

        public void setSequence(string name, bool playAuto)
        {
            sequence = name;
            frame = currentSequence.startFrame;
            playing = playAuto;
        }

        public void setAnimationWrapMode(GAFWrapMode wrapMode)
        {
            mode = wrapMode;
        }

        public void gotoAndPlay(uint frameNumber)
        {
            frame = frameNumber;
            playing = true;
        }

        // Nothing is drawn here, so a tint has nothing to colour.
        public void setColorAndOffset(Color colorMult, Vector4 offset)
        {
        }

        void Update()
        {
            if (!playing) return;
            GAFSequence ss = currentSequence;
            if (frame < ss.endFrame) { frame++; }
            else if (mode == GAFWrapMode.Loop) { frame = ss.startFrame; }
            else { playing = false; }
        }
    }

    public class GAFBakedMovieClip : GAFMovieClip
    {
    }
}
