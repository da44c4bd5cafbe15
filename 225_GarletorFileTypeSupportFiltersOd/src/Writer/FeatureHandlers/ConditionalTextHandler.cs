using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers
{
    internal class ConditionalTextHandler
    {
        public static void HandleConditionalText(WriterPart part)
        {
            // <cnt width="3" value="yes|str|3" condition="{NO|yes|text} " />        
            // <cnt width="4" value="|condition" condition="{HIDDEN|TRUE|hidden text}[hidden {ARGH}|TRUE|conditional text]|" />

            // <conditional-text text:condition="ooow:0==1" text:string-value-if-false="Conditional text if the condition is false." text:string-value-if-true="Conditional text if the condition is true."/>            
            // <text:hidden-text text:condition="ooow:0==1" text:is-hidden="true" text:string-value="Hidden text"/>

            /*  -------   simple case - tags are defined by all information
             *            replace the value of the "text:string-value", the expression is kept 
             *  template  <cnt width="4" {value=$=""} {condition=$TRUE|value2|value1 $}/>
             *            one part when the cond is satisfied, v2 otherwise
             *            normalized template  <text:hidden-text text:condition="$" text:is-hidden="true" {text:string-value="$"}/>
             *  input     <cnt width="4" value="value3" condition="TRUE|value2|value1 "/>
             *  output    <text:hidden-text text:condition="$" text:is-hidden="true" {text:string-value="value3"}/>
             */

            /*  -------   complex case  - tags are not defined by all disclosed information
             *            replace the value of the tags "string-value-..." 
             *                   keep the "string-value-if-true" or "string-value-if-false" attributes - with the value closing the tags 
             *                   condition does not exist
             *  template  <cnt width="4" {value=""} {condition="$"}/>
             *            $ having the format: value1{string-value-if-true or if-false}value2{string-value-if-false or if-true}
             *            normalized template:
             *            <text:conditional-text text:condition="$" text:string-value-if-true="{value1}" text:string-value-if-false="{value2}">
             *            if condition is true_  <text:output-text/>   </text:conditional-text>
             *            else                   <text:output-text/>   </text:conditional-text>
             *  input     <cnt width="4" value="value3" condition="value1|value2"/>
             *  output    <text:conditional-text text:condition="$" text:string-value-if-true="value1" text:string-value-if-false="value2">
             *            if condition is true_  <text:output-text>value3</text:output-text> </text:conditional-text>
             *            else                   <text:output-text>value3</text:output-text> </text:conditional-text>
             */

            if (part.TagContent.StartsWith("<cnt"))
            {
                string testString = part.Metadata["full"];
                string v3 = StringHelper.AttributeValue(part.TagContent, "value");
                string v1 = StringHelper.AttributeValue(testString, "text:string-value-if-true");
                string v2 = StringHelper.AttributeValue(part.TagContent, "condition");
                if (!string.IsNullOrEmpty(v2))
                {
                    int separator = v2.IndexOf("|");
                    string str2Truestring = StringHelper.Cut(v2, 0, separator - 1);
                    string str2Falsestring = v2.Substring(separator + 1);
                    testString = StringHelper.ReplaceAttribute(testString, "text:string-value-if-true", str2Truestring);
                    testString = StringHelper.ReplaceAttribute(testString, "text:string-value-if-false", str2Falsestring);

                    if (v3 == v1)
                    {
                        testString = StringHelper.ReplaceValue(testString, "<text:conditional-text", "</text:conditional-text>", str2Truestring);
                    }
                    else
                    {
                        testString = StringHelper.ReplaceValue(testString, "<text:conditional-text", "</text:conditional-text>", str2Falsestring);
                    }
                }
                else
                {
                    testString = StringHelper.ReplaceAttribute(testString, "text:string-value", v3);
                    if (!StringHelper.IsClosedTag(testString))
                    {
                        testString = StringHelper.ReplaceValue(testString, "<text:hidden-text", "</text:hidden-text>", v3);
                    }
                }

                part.TagContent = testString;
                part.IsNeedsProcessing = false;
                part.IsReadyToWrite = true;
            }
        }
    }
}
