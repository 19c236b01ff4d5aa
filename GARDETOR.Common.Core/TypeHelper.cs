using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Helpers for breaking up and shortening assembly-qualified type names.
    /// </summary>
    public static class TypeHelper
    {
        /*
         * Erklärung
         * Aufgabe:                      Zerlegt typeRepresentation in alle enthaltenen Typenrepräsentationen
         * Abkürzungen:                  "TR" steht für "TypeRepresentation"; "typeRepresentationList" steht abgekürzt für "listOfListOfTypeRepresentations"
         * Übliche Typendarstellung:     {TypeName}[[{ContainedType1}],[{ContainedType2}],...[{ContainedTypeN}]], {AssemblyName}, Version={Version#}.{Version#}.{Version#}.{Version#}, {Culture}, PublicKeyToken=#...#]]
         * hier auf ContainedTypeN vereinfachte Darstellung: {TypeName}[[{ContainedType1}],[{ContainedType2}],...[{ContainedTypeN}]]
         * allgemein:                    List<Object>() = {TypeName}[List<Object>(), List<Object>(), List<Object>(),..., List<Object>()]
         * 
         * benötigte Mittel:
         * 1: Erkennen eines offenen öffnenden Bereiches und dessen Ende (denn Verschachtelung möglich)
         */
        public static List<List<string>> ExtractContainedTypes(string typeRepresentation)
        {
            //erste Liste = Typnamen
            //zweite Liste = Typ (und dessen Parameter als dritte Liste)
            //dritte Liste = Typparameterliste
            List<List<string>> typeRepresentationList = new List<List<string>>();

            //zum Anfang der Liste wird eine leere Unterliste hinzugefügt
            typeRepresentationList.Add(new List<string>());

            //Unterlisten. Der TypenName ist an erster Stelle gespeichert
            typeRepresentationList[typeRepresentationList.Count - 1].Add(typeRepresentation);

            int preList;
            int curList;

            bool finished;

            // Each pass adds one nesting level. Bracketed content is moved from the previous level
            // into the new one until no string contains "[".
            do
            {
                //neue Tiefe hinzufügen
                typeRepresentationList.Add(new List<string>());

                //definiere Listen-Index
                preList = typeRepresentationList.Count - 2;
                curList = typeRepresentationList.Count - 1;
                finished = true;

                for (int stringIndex = 0; stringIndex < typeRepresentationList[preList].Count; stringIndex++)
                {
                    if (typeRepresentationList[preList][stringIndex].Contains("[") == true)
                    {
                        finished = false;

                        //alle enthaltenen Typen werden extrahiert ...
                        int containedTypeIndex = typeRepresentationList[preList][stringIndex].IndexOf("[") + 1;//+1 wegen index
                        // The outermost pair runs from the first "[" to the last "]", so all
                        // contained type arguments are taken together.
                        int c = typeRepresentationList[preList][stringIndex].LastIndexOf("]") - containedTypeIndex;

                        string containedType = typeRepresentationList[preList][stringIndex].Substring(containedTypeIndex, c);

                        //erkenne offenen "[" im extrahierten enthaltenen Typen
                        //wenn es primitive Typ ist, dann ist kein Teil mehr enthalten der von eckigen Klammern umgeben ist
                        if ((containedType.Contains("[") == false) ||
                            (containedType.IndexOf("[") < containedType.IndexOf("]")))
                        {

                            //remove at index 
                            typeRepresentationList[preList][stringIndex] = typeRepresentationList[preList][stringIndex].Remove(containedTypeIndex, c);

                            typeRepresentationList[curList].Add(containedType);
                        }
                        else //enthaltenen Typen noch nicht aufgelöst und zeitgleich mehrere Typen in [] eingebettet
                        {

                            string complexType = typeRepresentationList[preList][stringIndex];

                            while (complexType.Contains("[") == true)
                            {
                                //Analysiere: (m ist der zuletzt eingelesene Buchstabe):  (l ist noch nicht eingelesen und komemnt als nächstes)
                                //m[]l ... b[c[d[e]]]a
                                //nach Abarbeitung sieht Analyse so aus: (xxx ist schon eingelesen)
                                //lesezeichen            ls
                                //1. Preparation         m[]l ... b[c[d[e]xxx]a      ls=sp-1
                                //2. Preparation         m[]l ... b[c[dxxx]xxxa      ls=sp-2
                                //3. Preparation (=End)  m[]l ... b[cxxxxxxxxxa      ls=sp-3
                                //end                    mxxxxxxxxxxxxxxxxxxxa

                                //erste Preparation
                                containedTypeIndex = complexType.IndexOf("[") + 1; //+1 wegen der Indexierung
                                c = complexType.IndexOf("]") - containedTypeIndex;
                                containedType = complexType.Substring(containedTypeIndex, c);

                                // Removes "[content]" including both brackets (c plus 2
                                // characters), so the next loop iteration finds the next group.
                                complexType = complexType.Remove(containedTypeIndex - 1, c + 2);

                                // Replace removes every occurrence of the content text, not just
                                // the one at this position.
                                typeRepresentationList[preList][stringIndex] = typeRepresentationList[preList][stringIndex].Replace(containedType, "");
                                typeRepresentationList[curList].Add(containedType);
                            }
                        }
                    }
                }
            } while (finished == false);

            //entferne letzte Liste, da immer zu viele Tiefen erstellt werden.
            typeRepresentationList.RemoveAt(typeRepresentationList.Count - 1);

            return (typeRepresentationList);
        }

        /// <summary>
        /// Extrahiert den Namen aus einer vollständigen Typ-Repräsentation und gibt ihn zurück ...
        /// </summary>
        /// <param name="typeRepresentationFull">Der String einer vollständigen Typ-Repräsentation.</param>
        /// <returns>Nur den Namen.</returns>
        public static string ExtractTypeName(string typeRepresentationFull)
        {
            // Only the part before the first comma is returned, so for a generic name with
            // assembly-qualified arguments this ends inside the brackets.
            return (typeRepresentationFull.Split(new char[] { ',' })[0]);
        }

        /// <summary>
        /// Extrahiert die vereinfachte Typendarstellung eines Typenstrings und gibt ihn zurück ...
        /// </summary>
        /// <param name="typeRepresentation">Der String einer Typ-Repräsentation.</param>
        /// <returns>Den vereinfachten String.</returns>
        public static string SimplifyTypeRepresentation(string typeRepresentation)
        {
            // Splitting on commas breaks the name into pieces. Version, Culture and PublicKeyToken
            // pieces are dropped, but their brackets are kept.
            string typeDescriptionS = "";

            //splitte an alle Typen durch das Trennzeichen ','
            string[] typeDescriptionElements = typeRepresentation.Split(new char[] { ',' });

            //einzelne Typenbeschreibungen auf enthaltende Spezifikatoren durchsuchen ...
            //entferne alles außer dem Typnamen und den potenziellen Klammern "["]"
            for (int j = 0; j < typeDescriptionElements.Length; j++)
            {
                //enthält die Beschreibung einen der Spezifikatoren, wird sie nicht hinzugefügt
                if (typeDescriptionElements[j].Contains("PublicKey") == true ||
                    typeDescriptionElements[j].Contains("Culture") == true ||
                    typeDescriptionElements[j].Contains("Version") == true)
                {

                    //teste ob in der Beschreibung noch "[" enthalten sind, falls ja, füge der gespeicherten simplifizierten Beschreibung sie hinzu
                    if (typeDescriptionElements[j].Contains("[") == true)
                    {
                        string[] openBracket = typeDescriptionElements[j].Split(new char[] { '[' });

                        //new string multipliziert die adefinierte Zeichenkette mit der angegebenen zahl und gibt daraus wieder einen string
                        typeDescriptionS += new string('[', openBracket.Length - 1);
                    }

                    //teste ob in der Beschreibung "]" enthalten sind, falls ja, muss das letzte Syntaxelemnt abgeschnitten werden (", ")
                    //dann in der simplifizierten Beschreibung die "]" hinzufügen
                    if (typeDescriptionElements[j].Contains("]") == true)
                    {
                        //die einfügung des [] macht esnötig, dass das letzte syntaxzeichen entfernt werden muss
                        if (j > 0) //only remove if appended string is not first string;
                        {
                            // This removes the ", " appended after the previous piece, so closing
                            // brackets attach directly to the kept text.
                            typeDescriptionS = typeDescriptionS.Remove(typeDescriptionS.Length - 2);
                        }

                        string[] closeBracket = typeDescriptionElements[j].Split(new char[] { ']' });
                        typeDescriptionS += new string(']', closeBracket.Length - 1);

                        //abschließend muss das syntaxzeichen wieder eingebettet werden
                        typeDescriptionS += ", ";
                    }
                }
                else
                {
                    //abschließend muss das syntaxzeichen wieder eingebettet werden
                    typeDescriptionS = typeDescriptionS + typeDescriptionElements[j] + ", ";

                }
            }

            //entferne das Syntaxzeichen am Ende der TypenBeschreibung
            typeDescriptionS = typeDescriptionS.Remove(typeDescriptionS.Length - 2);

            return (typeDescriptionS);
        }
    }
}
