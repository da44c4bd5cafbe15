namespace Garletor.SpellChecking.Api.Recognizers
{
	public class EmailRecognizer : RegexRecognizer
	{
        public EmailRecognizer(bool include) :
			//from http://www.regular-expressions.info/email.html
			//first part of email [\w\.-]+\@ matches 1 or more characters followed by @
			//second part [a-zA-Z0-9][a-zA-Z0-9\.]*[a-zA-Z0-9] matches characters or dots as long as the last character is not a dot
			//\w matches any word character
			base(include, @"[\w\.-]+\@[a-zA-Z0-9][a-zA-Z0-9\.]*[a-zA-Z0-9]")
		{
		}
        
	}
}
