/*
 * Declares the iterator display and source-type values that are stored as element attributes, plus
 * a suggestion enum.
 */
using System.Reflection;namespace Torrerix.IntraWeb.Studio.HTMLEditor {
public enum IWSIteratorDisplay 
{Bullets
 ,Numbers
 ,CommaSeparated
 ,Table
 }
public enum IWSIteratorType 
{Documents
 ,Files
 ,SubDirs
 ,Search
 }
public enum SuggestionEnum 
{PhoneticNearMiss
 ,Phonetic
 ,NearMiss
 }
 }
