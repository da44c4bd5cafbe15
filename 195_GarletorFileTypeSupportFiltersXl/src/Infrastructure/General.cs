namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
	/// <summary>
	/// None marks an attribute that carries no structure information.
	/// </summary>
	internal enum StructureAttribute
	{
		ResourceType,
		ResourceName,
		Menu,
		MenuOption,
		MenuName,
		None
	}

	/// <summary>
	/// Consumers see parsed attributes in turn; anything buffered but not consumed must still be
	/// written, or it would be lost from output.
	/// </summary>
	internal interface ISpecializedAttributeConsumer
	{
		/// <summary>
		/// Returns true if the Consumer can do something with the passed attribute.
		/// </summary>
		bool CanConsume(ParserMessages.XmlNodeAttributeParsed attribute);

		/// <summary>
		/// Does something interesting with the passed attribute if CanConsume is true.
		/// </summary>
		void Consume(ParserMessages.XmlNodeAttributeParsed attribute);

		/// <summary>
		/// Writes any attributes that are buffered but have not been consumed anywhere.
		/// </summary>
		void WriteIfNotConsumed();
	}

	/// <summary>
	/// Lets a consumer end the current Read call early.
	/// </summary>
	internal interface IPauseParser
	{
		/// <summary>
		/// Pause parsing and return from the filter reader Read method.
		/// </summary>
		void Pause();
	}
}
