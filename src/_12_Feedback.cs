/*
 * Supplies decoy letters for the quiz dials. FillDecoysFor replaces the shared DecoyLetters list
 * with a fixed set of five letters for the given uppercase answer letter. _10_TopicFrame, which
 * derives from this class, then draws from that list without replacement.
 */
using UnityEngine;
using System.Collections.Generic;

public class _12_Feedback : MonoBehaviour
{
    /// <summary>
    /// The list is rebuilt on each call and used up by the caller, so its contents only mean
    /// something right after FillDecoysFor.
    /// </summary>
    public List<string> DecoyLetters = new List<string>();

    /// <summary>
    /// Each of the 26 uppercase letters has its own five distinct decoys, none equal to the letter
    /// itself; for "A" the list becomes E, R, O, U, I.
    /// </summary>
    public void FillDecoysFor(string x)
    {
        // Clearing first keeps letters left over from the previous slide out of the new set.
        DecoyLetters.Clear();
        // Matching is by exact string, so case matters and only single uppercase letters hit a
        // case.
        switch (x)
        {
            case "A": DecoyLetters.Add("E"); DecoyLetters.Add("R"); DecoyLetters.Add("O"); DecoyLetters.Add("U"); DecoyLetters.Add("I"); break;
            case "B": DecoyLetters.Add("V"); DecoyLetters.Add("W"); DecoyLetters.Add("D"); DecoyLetters.Add("P"); DecoyLetters.Add("G"); break;
            case "C": DecoyLetters.Add("E"); DecoyLetters.Add("K"); DecoyLetters.Add("G"); DecoyLetters.Add("Y"); DecoyLetters.Add("Q"); break;
            case "D": DecoyLetters.Add("T"); DecoyLetters.Add("P"); DecoyLetters.Add("L"); DecoyLetters.Add("V"); DecoyLetters.Add("B"); break;
            case "E": DecoyLetters.Add("I"); DecoyLetters.Add("A"); DecoyLetters.Add("O"); DecoyLetters.Add("U"); DecoyLetters.Add("S"); break;
            case "F": DecoyLetters.Add("H"); DecoyLetters.Add("L"); DecoyLetters.Add("W"); DecoyLetters.Add("P"); DecoyLetters.Add("V"); break;
            case "G": DecoyLetters.Add("C"); DecoyLetters.Add("K"); DecoyLetters.Add("J"); DecoyLetters.Add("Q"); DecoyLetters.Add("E"); break;
            case "H": DecoyLetters.Add("A"); DecoyLetters.Add("O"); DecoyLetters.Add("M"); DecoyLetters.Add("R"); DecoyLetters.Add("N"); break;
            case "I": DecoyLetters.Add("O"); DecoyLetters.Add("A"); DecoyLetters.Add("E"); DecoyLetters.Add("U"); DecoyLetters.Add("Y"); break;
            case "J": DecoyLetters.Add("Z"); DecoyLetters.Add("G"); DecoyLetters.Add("C"); DecoyLetters.Add("U"); DecoyLetters.Add("Y"); break;
            case "K": DecoyLetters.Add("C"); DecoyLetters.Add("G"); DecoyLetters.Add("E"); DecoyLetters.Add("A"); DecoyLetters.Add("T"); break;
            case "L": DecoyLetters.Add("O"); DecoyLetters.Add("R"); DecoyLetters.Add("V"); DecoyLetters.Add("H"); DecoyLetters.Add("A"); break;
            case "M": DecoyLetters.Add("N"); DecoyLetters.Add("O"); DecoyLetters.Add("A"); DecoyLetters.Add("R"); DecoyLetters.Add("W"); break;
            case "N": DecoyLetters.Add("M"); DecoyLetters.Add("O"); DecoyLetters.Add("U"); DecoyLetters.Add("L"); DecoyLetters.Add("R"); break;
            case "O": DecoyLetters.Add("I"); DecoyLetters.Add("A"); DecoyLetters.Add("L"); DecoyLetters.Add("N"); DecoyLetters.Add("M"); break;
            case "P": DecoyLetters.Add("B"); DecoyLetters.Add("H"); DecoyLetters.Add("L"); DecoyLetters.Add("V"); DecoyLetters.Add("T"); break;
            case "Q": DecoyLetters.Add("K"); DecoyLetters.Add("C"); DecoyLetters.Add("P"); DecoyLetters.Add("G"); DecoyLetters.Add("U"); break;
            case "R": DecoyLetters.Add("U"); DecoyLetters.Add("L"); DecoyLetters.Add("N"); DecoyLetters.Add("G"); DecoyLetters.Add("Y"); break;
            case "S": DecoyLetters.Add("E"); DecoyLetters.Add("A"); DecoyLetters.Add("C"); DecoyLetters.Add("Y"); DecoyLetters.Add("Z"); break;
            case "T": DecoyLetters.Add("D"); DecoyLetters.Add("B"); DecoyLetters.Add("H"); DecoyLetters.Add("P"); DecoyLetters.Add("O"); break;
            case "U": DecoyLetters.Add("O"); DecoyLetters.Add("A"); DecoyLetters.Add("E"); DecoyLetters.Add("N"); DecoyLetters.Add("H"); break;
            case "V": DecoyLetters.Add("B"); DecoyLetters.Add("C"); DecoyLetters.Add("U"); DecoyLetters.Add("P"); DecoyLetters.Add("H"); break;
            case "W": DecoyLetters.Add("O"); DecoyLetters.Add("H"); DecoyLetters.Add("V"); DecoyLetters.Add("L"); DecoyLetters.Add("Y"); break;
            case "X": DecoyLetters.Add("C"); DecoyLetters.Add("K"); DecoyLetters.Add("G"); DecoyLetters.Add("W"); DecoyLetters.Add("U"); break;
            case "Y": DecoyLetters.Add("I"); DecoyLetters.Add("O"); DecoyLetters.Add("E"); DecoyLetters.Add("R"); DecoyLetters.Add("A"); break;
            case "Z": DecoyLetters.Add("J"); DecoyLetters.Add("C"); DecoyLetters.Add("G"); DecoyLetters.Add("D"); DecoyLetters.Add("S"); break;
            // Any other input, such as a lowercase letter, a digit or a longer string, leaves the
            // list empty.
            default: break;
        }
    }
}
