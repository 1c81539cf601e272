using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;

/**
 * Exception called while there is an parsing problem with the XML.
 * Mostly it is thrown when the application is not able to decode the XML.
 */
public class XMLParseException : SystemException
{
    public static readonly int NO_LINE = -1;

    private int lineNr;

    /** Constructor thrown to create the exception.
	 * @param name the name of the XML tag
	 * @param message the message */
    public XMLParseException(String name, String message)
        : base("XML Parse Exception during parsing of "
            + (name == null ? "the XML definition" : "a " + name + " element")
            + ": " + message)
    {
        this.lineNr = NO_LINE;
    }

	/** Constructor thrown to create the exception.
	 * @param name the name of the XML tag
	 * @param lineNr the line where the error happaned
	 * @param message the message */
    public XMLParseException(String name, int lineNr, String message)
        : base("XML Parse Exception during parsing of "
            + (name == null ? "the XML definition" : "a " + name + " element")
            + " at line " + lineNr + ": " + message)
    {
        this.lineNr = lineNr;
    }

    /**
     * Returns the line number where the exception occurred
     * @return the line number
     */
    public int getLineNr() { return lineNr; }
}

public class XMLParser
{

	LinkedList<Score> scores = new LinkedList<Score>();

	public XMLParser()
	{
	}

	/// <summary>
	/// Appends one score element to the root and rewrites the whole file. The file must already
	/// exist with a root element, or ReadAllText throws. The path is relative to the working
	/// directory.
	/// </summary>
	public void SaveScore(string feeling, string name, int score)
	{
		StringReader stringReader = null;

		XMLElement root = new XMLElement();

		string xmlTxt = System.IO.File.ReadAllText("Assets/score.xml");
		stringReader = new StringReader(xmlTxt);
		root.parseFromReader(stringReader);

		if(root.getName().Equals("schema"))
		{
			int size = root.countChildren();

			XMLElement  xmlScore = new XMLElement();
			xmlScore.setTagName("score");
			// The id is the child count before the increment. With 3 existing entries, the new
			// score gets id 3.
			xmlScore.setAttribute("id", size++);
			xmlScore.setAttribute("name", name);
			xmlScore.setAttribute("score", score);
			xmlScore.setAttribute("feeling", feeling);

			
			root.addChild(xmlScore);//Add node into
		}

		//Write data into score.xml file
		StreamWriter streamWriter = new StreamWriter("Assets/score.xml"); 
		streamWriter.WriteLine(root.ToString());
		streamWriter.Close();
	}

	/// <summary>
	/// Returns an empty list when the root is not "schema". Children with other tag names are
	/// skipped.
	/// </summary>
	public List<Score> LoadScore()
	{
		List<Score> scores = new List<Score>();
		StringReader stringReader = null;

		XMLElement root = new XMLElement();

		//----------------------Parse from file------------------------------
		string xmlTxt = System.IO.File.ReadAllText("Assets/score.xml");
		stringReader = new StringReader(xmlTxt);
		root.parseFromReader(stringReader);//Parse from file
		
		if(root.getName().Equals("schema"))
		{
			XMLElement xmlElement = null;
			IEnumerator iterator = root.enumerateChildren();

			while(iterator.MoveNext())
			{
				xmlElement = (XMLElement) iterator.Current;

				if(xmlElement.getName().Equals("score"))
				{
					Score tempScore = new Score();
					// Int32.Parse throws if id or score is absent or not a whole number, and that
					// aborts the whole load.
					tempScore.id = Int32.Parse((string)xmlElement.getAttribute("id"));
					tempScore.name = (string)xmlElement.getAttribute("name");
					tempScore.feeling = (string)xmlElement.getAttribute("feeling");
					tempScore.score = Int32.Parse((string)xmlElement.getAttribute("score"));
					scores.Add(tempScore);//Add node into
				}
			}
		}

		return scores;
	}



}
