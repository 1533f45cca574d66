/*
 * An Objective that adds a float Requirement and a BestScore starting at zero.
 */
using UnityEngine;

public class BallSack : Objective {

    public float Requirement { get; set; }
    public float BestScore = 0;
}
