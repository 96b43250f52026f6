/*
 * Drives ten GAF baked clips each frame from shared state in progAll._instance. Each frame it
 * positions each clip, picks a target sequence number, and switches only when that differs from
 * the playing one. Found clips return to part_1. Otherwise part_1 or part_4 falls back to part_2,
 * which loops as part_3 once it ends. A press held within 120 units plays part_4, and finishing it
 * calls holdComplete. clearMoving runs after all ten clips.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO.IsolatedStorage;

public class movingMcs : MonoBehaviour {

    public GameObject[] gaf;
    int ii;
    int aa;
    bool aab;
    int bb;
    string ee;
    float aaf;
    float bbf;
    float ccf;
    float sx;
    float sy;

    /// <summary>
    /// Per-clip press gate. It is set to 2 whenever nothing is pressed and to 1 when a press strays
    /// beyond 120 units, so a hold can only start from a fresh press.
    /// </summary>
    float[] canTrigger = new float[10];

    // Use this for initialization
    void Start () {
		
		ii = 0;
		while (ii <= 9) {
			gafGo( ii, "part_1", true, false);
			ii++;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		ii = 0;
		while (ii <= 9) {
			// Reads the playing sequence number from its name, e.g. "part_3" gives 3, so every
			// sequence must be named "part_N".
			aa = int.Parse(gaf[ii].GetComponent<GAF.Core.GAFBakedMovieClip>().currentSequence.name.Replace("part_", string.Empty));
			bb = 0;
			if (progAll._instance.movingMcOn[ii] == 1) {
				bb = 1;
				aab = false;
			} else {

				// Maps stored coordinates to local space, e.g. x 100, scale 0.5 and offset 10 give
				// 55.
				sx = (progAll._instance.movingMcX[ii] * progAll._instance.resScaleCam) + progAll._instance.cntSx;
				sy = (progAll._instance.movingMcY[ii] * progAll._instance.resScaleCam) + progAll._instance.cntSy;
				gaf[ii].transform.localPosition = new Vector3(sx, sy, 0.0f);

				// found
				if (progAll._instance.movingMcFound[progAll._instance.movingMcID[ii]] == 1) {
					bb = 1;
					aab = false;

					if (progAll._instance.pressed == 2) {
						aaf = progAll._instance.cursor.transform.localPosition.x - gaf[ii].transform.localPosition.x;
						bbf = progAll._instance.cursor.transform.localPosition.y - gaf[ii].transform.localPosition.y;
						ccf = Mathf.Sqrt( Mathf.Pow(aaf,2) + Mathf.Pow(bbf,2) );

						// Pressing within 250 units of a found clip moves its found state from 1
						// to 2.
						if (ccf <= 250) {
							progAll._instance.movingMcFound[progAll._instance.movingMcID[ii]] = 2;
						}
					}
				
				} else {
					// idle
					if (aa == 1 || aa == 4) {
						bb = 2;
						aab = false;
					}

					// loop
					if (aa == 2 && gaf[ii].GetComponent<GAF.Core.GAFBakedMovieClip>().currentFrameNumber == gaf[ii].GetComponent<GAF.Core.GAFBakedMovieClip>().currentSequence.endFrame) {
						bb = 3;
						aab = true;
					}

					// execute
					if (progAll._instance.pressed == 2) {
						if (canTrigger[ii] == 2) {
							aaf = progAll._instance.cursor.transform.localPosition.x - gaf[ii].transform.localPosition.x;
							bbf = progAll._instance.cursor.transform.localPosition.y - gaf[ii].transform.localPosition.y;
							ccf = Mathf.Sqrt( Mathf.Pow(aaf,2) + Mathf.Pow(bbf,2) );

							if (ccf <= 120) {
								bb = 4;
								aab = false;

								// The hold only counts once part_4 has reached its last frame.
								// Setting pressed to 1 stops it from firing again on later frames.
								if (aa == 4 && gaf[ii].GetComponent<GAF.Core.GAFBakedMovieClip>().currentFrameNumber == gaf[ii].GetComponent<GAF.Core.GAFBakedMovieClip>().currentSequence.endFrame) {
									progAll._instance.holdComplete(progAll._instance.movingMcAct[ii]);
									progAll._instance.pressed = 1;
								}

							} else {
								canTrigger[ii] = 1;
							}
						}
					} else {
						canTrigger[ii] = 2;
					}
				}
			}

			// A bb of 0 keeps the current sequence. Switching only on a change keeps the playing
			// animation from restarting every frame.
			if (bb != 0 && aa != bb) {
				gafGo( ii, "part_" + bb, true, aab);
			}

			ii++;
		}
			
		progAll._instance.clearMoving();

    }

	/// <summary>
	/// Sets the sequence on the baked or the plain clip component, with a wrap mode of Once or Loop
	/// depending on loop.
	/// </summary>
	void gafGo(int nb, string seq, bool playAuto = true, bool loop = false, bool baked = true){
		if (baked) {
			gaf[nb].GetComponent<GAF.Core.GAFBakedMovieClip>().setSequence(seq, playAuto);
			if (loop == false){
				gaf[nb].GetComponent<GAF.Core.GAFBakedMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Once);
			} else {
				gaf[nb].GetComponent<GAF.Core.GAFBakedMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Loop);
			}
		} else {
			gaf[nb].GetComponent<GAF.Core.GAFMovieClip>().setSequence(seq, playAuto);
			if (loop == false){
				gaf[nb].GetComponent<GAF.Core.GAFMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Once);
			} else {
				gaf[nb].GetComponent<GAF.Core.GAFMovieClip>().setAnimationWrapMode(GAFInternal.Core.GAFWrapMode.Loop);
			}
		}
	}
}
