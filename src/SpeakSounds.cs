/*
 * Plays voice lines through this object's AudioSource: a fixed opening sequence, then a random
 * line every speakTime seconds. Update adds up time in currentSpeakTime. During the opening each
 * line has a one-second window measured from the start, and the last window switches to the
 * repeating mode. playSound starts a clip only when nothing is playing and sound is enabled.
 */
using System;
using UnityEngine;

public class SpeakSounds : MonoBehaviour {

    public AudioClip PodeVirMarcos;
    public AudioClip LaVemMarcos;
    public AudioClip DescendoMorro;
    public AudioClip TacalePauMarcos;
    public AudioClip TacalePauNesseCarrinho;
    public AudioClip TacalePauCombo;
    public AudioClip MazahMarcoVeio;

    public float speakTime = 7f;
    public float currentSpeakTime;
    private bool initialSoundsFinalized;

    void Update() {
        currentSpeakTime += Time.deltaTime;

        if (this.initialSoundsFinalized) {
            if (currentSpeakTime >= speakTime) {
                // The timer resets even when playSound skips because a clip is still playing, so
                // that line is dropped rather than retried.
                playSound(this.getRandomSpeak());
                currentSpeakTime = 0;
            }
        } else {
            // Each one-second window retries on later frames if the source was still busy;
            // playSound ignores calls while a clip plays. A line that has started is not started
            // again, even if it ends before its window does.
            if (currentSpeakTime >= 1 && currentSpeakTime <= 2 && audio.clip != PodeVirMarcos)
                playSound(PodeVirMarcos);

            if (currentSpeakTime >= 4 && currentSpeakTime <= 5 && audio.clip != LaVemMarcos)
                playSound(LaVemMarcos);

            if (currentSpeakTime >= 7 && currentSpeakTime <= 8 && audio.clip != DescendoMorro)
                playSound(DescendoMorro);

            if (currentSpeakTime >= 14 && currentSpeakTime <= 15 && audio.clip != TacalePauNesseCarrinho)
                playSound(TacalePauNesseCarrinho);

            if (currentSpeakTime >= 19 && currentSpeakTime <= 20 && audio.clip != TacalePauMarcos)
                playSound(TacalePauMarcos);

            // The flag is set on the first frame in this window. currentSpeakTime isn't reset
            // here, so at about 23 seconds it already passes the default speakTime of 7 and a
            // random line is tried on the next frame.
            if (currentSpeakTime >= 23 && currentSpeakTime <= 24) {
                playSound(TacalePauCombo);
                this.initialSoundsFinalized = true;
            }
        }
    }

    private void playSound(AudioClip audioClip) {
        if (!audio.isPlaying && GlobalValues.soundEnabled) { 
            audio.clip = audioClip;
            audio.Play();
        }
    }

    private AudioClip getRandomSpeak() {
        // The integer draw gives 1 to 8: three values pick DescendoMorro, three pick
        // TacalePauNesseCarrinho and two, 3 and 6, pick TacalePauCombo.
        int i = UnityEngine.Random.Range(1, 9);

        if (i == 1 || i == 4 || i == 7) {
            return DescendoMorro;
        } else if (i == 2 || i == 5 || i == 8) {
            return TacalePauNesseCarrinho;
        } else {
            return TacalePauCombo;
        }
    }
}
