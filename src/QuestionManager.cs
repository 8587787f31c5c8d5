/*
 * Draws random questions from a shared static pool and reads fields of the drawn record. Each
 * record is one string whose fields are separated by a backslash followed by 0, in PART order.
 * generateQuestion must run before the getters, which split the current record again on each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestionManager{

	enum PART {
		QUESTION = 0,
		ANSWER1 = 1, 
		ANSWER2 = 2,
		ANSWER3 = 3,
		CATEGORY = 4,
		REALANSWERID = 5,
		DESCRIPTION = 6
	}

	public static string[] questions;
	public static List<string> questionsleft = new List<string>();

	private string currentquestion = string.Empty;
	private string[] stringseperator = new string[] {"\\0"}; // seperator symbol

	public string generateQuestion() {
		// Refills from questions once every record has been drawn, so no record repeats within a
		// round.
		if(questionsleft.Count< 1) {
			questionsleft = new List<string>(questions);			
		}
		System.Random RNG = new System.Random();			
		int index = RNG.Next(questionsleft.Count);
		currentquestion = questionsleft[index];
		questionsleft.RemoveAt(index);			
		return currentquestion;
	}

	public string getQuestion() {
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.QUESTION];
	}
	
	public string getAnswer1() {
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.ANSWER1];	
	}
	
	public string getAnswer2() {
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.ANSWER2];
	}
	
	public string getAnswer3() {
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.ANSWER3];
	}

	public int getRealAnswerID() {
		int realAnswerId;
		int.TryParse(currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.REALANSWERID], out realAnswerId);
		return realAnswerId;
	}

	public string getRealAnswer() {
		// The stored ID picks the field directly, so 2 returns the ANSWER2 field; an unparsable ID
		// yields 0 and so the QUESTION field.
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[getRealAnswerID()];
	}

	public string getCategory() {
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.CATEGORY];
	}

	public string getDescription() {
		return currentquestion.Split(stringseperator,System.StringSplitOptions.None)[(int)PART.DESCRIPTION];
	}
}
