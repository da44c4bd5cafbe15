namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources {
    /// <summary>
    ///   Строгий тип ресурса для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WordStringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WordStringResources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources.WordStringReso" +
                            "urces", typeof(WordStringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с File Path wasn&apos;t set..
        /// </summary>
        internal static string FilePathWasNotSet {
            get {
                return ResourceManager.GetString("FilePathWasNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок уже существует, вместо этого используйте заголовок «Индекс» в (*.doc,*.docx) файле, чтобы найти параметры сортировки.
        /// </summary>
        internal static string HeadingAlreadyExistsError {
            get {
                return ResourceManager.GetString("HeadingAlreadyExistsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Количество заголовков индексов: &apos;{0}&apos; больше одного. (*.doc,*.docx) файл не является действительны, и порядок сортировки не изменится. Удалите лишние тома расписания, чтобы исправить обработка..
        /// </summary>
        internal static string NumberOfSortOrderTagsError {
            get {
                return ResourceManager.GetString("NumberOfSortOrderTagsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок расписания должен отображаться только в файле &apos;index (*.doc,*.docx)&apos; перед первыми пишут энциклопедию. (*.doc,*.docx) файл не является действительны, и порядок сортировки не изменится. Удалите лишние тома расписания, чтобы исправить обработка..
        /// </summary>
        internal static string SortOrderTagLocationError {
            get {
                return ResourceManager.GetString("SortOrderTagLocationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Source File Not Found..
        /// </summary>
        internal static string SourceFileNotFound {
            get {
                return ResourceManager.GetString("SourceFileNotFound", resourceCulture);
            }
        }
    }
}
