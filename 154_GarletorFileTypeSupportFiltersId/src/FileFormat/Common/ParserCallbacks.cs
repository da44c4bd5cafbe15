namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common
{
    public delegate void ParserActionWithCounter<T>(T obj, int currentPosition, int totalNumber);
    public delegate void ParserActionWithParams<T>(T obj, params object[] parameters);
    public delegate void ParserAction<T>(T obj);
}
