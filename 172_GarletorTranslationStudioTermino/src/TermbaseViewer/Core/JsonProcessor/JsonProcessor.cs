/*
 * Converts terminology entries, entry input models and termbase definitions between the
 * application's entity classes and JSON text, using Newtonsoft.Json model classes as the
 * intermediate shape. On the way in, GetEntryEntity deserializes a ConceptModel and walks its
 * fields, languages, terms and transactions recursively into entities, turning null collections
 * into empty sequences. On the way out, the ToJson extension methods build model objects from
 * entities and serialize them with null properties omitted. For entries, one counter closure is
 * handed to every nested conversion so each field, term and transaction receives an id. Because
 * the model collections are deferred Select queries, those ids are drawn in the order the
 * serializer walks the tree.
 */
using Newtonsoft.Json;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Terminology.Common.Entities;
using Garletor.TranslationStudio.Terminology.Search;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.Core.JsonProcessor.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.Core.JsonProcessor
{
    public static class JsonProcessor
    {
        public static FieldLevel Dictionary { get; set; }

        /// <summary>
        /// int.Parse throws if the concept id is missing or not an integer. A missing entry class
        /// becomes 0. The converted collections are passed to the constructor as deferred queries.
        /// </summary>
        public static EntryEntity GetEntryEntity(string json)
        {
            var deserializeObject = JsonConvert.DeserializeObject<ConceptModel>(json);

            return new EntryEntity(int.Parse(deserializeObject.Id), ConvertFields(deserializeObject.Fields), ConvertLanguages(deserializeObject.Languages), ConvertTransactions(deserializeObject.Transactions))
            {
                EntryClass = deserializeObject.EntryClass?.Id ?? 0,
            };
        }

        /// <summary>
        /// Nested Fields lists are converted recursively without a null check, so Fields and
        /// Languages must be non-null at every level. Indented output is written, and null
        /// properties are left out.
        /// </summary>
        public static string ToJson(this Entities.InputModelEntity inputModel)
        {
            return JsonConvert.SerializeObject(new InputModel
            {
                Fields = ConvertInputModelFields(inputModel.Fields),
                Languages = ConvertInputModelIndexes(inputModel.Languages),
                IsFullForm = inputModel.IsFullForm,
                PermitEmptyMandatoryFields = inputModel.PermitEmptyMandatoryFields
            },
            Formatting.Indented,
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
            });
        }

        public static string ToJson(this EntryEntity entry)
        {
            // The counter starts at 1 and is captured by the lambda below, so successive calls
            // across all nesting levels return "1", "2", "3" and so on; post-increment hands out
            // the old value before raising it.
            var startId = 1;

            Func<string> generateId = () => startId++.ToString();

            // Ids on fields, terms and transactions exist only in this JSON; reading an entry back
            // through GetEntryEntity discards them and keeps only the concept Id.
            return JsonConvert.SerializeObject(new ConceptModel
            {
                Id = entry.Id.ToString(),
                EntryClass = new EntryClassModel
                {
                    Id = entry.EntryClass
                },
                Fields = ConvertFields(entry.Fields, generateId),
                Languages = ConvertIndexes(entry.Indexes, generateId),
                Transactions = ConvertTransactions(entry.Transactions, generateId)
            }, Formatting.Indented,
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
            });
        }

        /// <summary>
        /// Count is always written as 0, and the output is compact rather than indented. History is
        /// drawn from the same field list as Fields.
        /// </summary>
        public static string ToJson(this Common.Entities.TermbaseDefinitionEntity definition)
        {
            return JsonConvert.SerializeObject(new TermbaseDefinitionModel()
            {
                Count = 0,
                Fields = ConvertDefinitionFields(definition.Fields),
                Languages = ConvertDefinitionLanguages(definition.Indices),
                History = ConvertDefinitionHistory(definition.Fields),
                EntryClasses = ConvertEntryClasses(definition.EntryClassesJSON)
            }, Formatting.None,
            new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
            });
        }

        private static IEnumerable<EntryClassModel> ConvertEntryClasses(string json)
        {
            // The entry classes arrive already as JSON text and are parsed here so they nest as an
            // array of objects rather than as an escaped string.
            var entryClassModels = JsonConvert.DeserializeObject<EntryClassModel[]>(json);
            return entryClassModels;
        }

        private static IEnumerable<string> ConvertDefinitionHistory(DefinitionFieldsEntity fields)
        {
            // Only the fields enumerated directly from this collection are checked, not their
            // nested child definitions; Distinct keeps one copy of each label in first-seen order.
            return fields.Where(field => field.History).Select(field => field.Label).Distinct();
        }

        private static IEnumerable<TermbaseFieldModel> ConvertDefinitionFields(DefinitionFieldsEntity definitionFieldsEntity)
        {
            // A null child collection ends the recursion at leaf fields, and the resulting null
            // Fields property is dropped by NullValueHandling.Ignore.
            if (definitionFieldsEntity == null)
            {
                return null;
            }
            return definitionFieldsEntity.Select(field => new TermbaseFieldModel
            {
                Name = field.Label,
                Mandatory = field.Mandatory,
                AllowMultipleValues = field.Multiple,
                DataType = ConvertFieldType(field.Type),
                Level = ConvertFieldLevel(field.Level),
                PickListValues = field.PickListValues,
                Fields = ConvertDefinitionFields(field.DefinitionFieldsEntity),
            });
        }

        private static IEnumerable<LanguageModel> ConvertDefinitionLanguages(IEnumerable<DefinitionIndexEntity> definitionIndexEntity)
        {
            return definitionIndexEntity.Select((language) => new LanguageModel()
            {
                Name = language.Label,
                Code = language.Locale,
                Bidirectional = language.IsBidirectional
            });
        }

        private static TermbaseFieldModel.EFieldLevel ConvertFieldLevel(FieldLevel fieldLevel)
        {
            // The table is rebuilt on every call. Concept maps to Entry, and any level not listed
            // makes the indexer throw KeyNotFoundException.
            var dict = new Dictionary<FieldLevel, TermbaseFieldModel.EFieldLevel>()
            {
                {FieldLevel.Concept, TermbaseFieldModel.EFieldLevel.Entry },
                {FieldLevel.Language, TermbaseFieldModel.EFieldLevel.Languge },
                {FieldLevel.Term, TermbaseFieldModel.EFieldLevel.Term},
            };

            return dict[fieldLevel];
        }

        private static TermbaseFieldModel.EDataType ConvertFieldType(FieldType fieldType)
        {
            // Number maps to Integer. A field type not listed here makes the lookup throw
            // KeyNotFoundException.
            var dict = new Dictionary<FieldType, TermbaseFieldModel.EDataType>()
            {
                {FieldType.Check, TermbaseFieldModel.EDataType.Bool },
                {FieldType.Date, TermbaseFieldModel.EDataType.Date },
                {FieldType.Number, TermbaseFieldModel.EDataType.Integer },
                {FieldType.Multimedia, TermbaseFieldModel.EDataType.MultiMedia },
                {FieldType.PickList, TermbaseFieldModel.EDataType.PickList },
                {FieldType.Text, TermbaseFieldModel.EDataType.Text },
            };

            return dict[fieldType];
        }

        /// <summary>
        /// The parent's Id is taken when this object is created, while its child fields and
        /// transactions are lazy queries that draw their ids later. A parent therefore gets a lower
        /// id than its own children. Deleted fields are still written, carrying their IsDeleted
        /// flag.
        /// </summary>
        private static IEnumerable<ConceptModel.Field> ConvertFields(IEnumerable<EntryFieldEntity> fields, Func<string> generateId)
        {
            return fields.Select(f => new ConceptModel.Field
            {
                Id = generateId(),
                Name = f.Name,
                Value = ConvertFieldValue(f),
                Fields = ConvertFields(f.Fields, generateId),
                IsDeleted = f.IsDeleted,
                Transactions = ConvertTransactions(f.Transactions, generateId)
            });
        }

        /// <summary>
        /// Unlike entry fields, input-model fields get no generated ids and no null guard.
        /// </summary>
        private static IEnumerable<InputModel.Field> ConvertInputModelFields(IEnumerable<Entities.InputModelFieldEntity> fields)
        {
            return fields.Select(f => new InputModel.Field
            {
                Name = f.Name,
                DefaultValue = f.DefaultValues,
                IsReadOnly = f.ReadOnly,
                Level = f.Level,
                IsMandatory = f.Mandatory,
                AllowsMultipleValues = f.Multiple,
                Fields = ConvertInputModelFields(f.Fields)

            });
        }
        private static IEnumerable<InputModel.Language> ConvertInputModelIndexes(IEnumerable<Entities.InputModelIndexEntity> indexes)
        {
            return indexes.Select(f => new InputModel.Language
            {
                Name = f.Name,
                Locale = f.Locale,
                IsMandatory = f.Mandatory
            });
        }

        /// <summary>
        /// Only Origination and Modification are mapped; any other type leaves Type at the enum's
        /// default value.
        /// </summary>
        private static ConceptModel.TransactionDetails GetTransactionDetails(EntryTransactionEntity entryTransactionEntity)
        {
            var details = new ConceptModel.TransactionDetails();
            details.UserName = entryTransactionEntity.Name;
            switch (entryTransactionEntity.Type)
            {
                case Common.Entities.TransactionType.Origination:
                    details.Type = ConceptModel.ETransactionType.Create;
                    break;

                case Common.Entities.TransactionType.Modification:
                    details.Type = ConceptModel.ETransactionType.Modify;
                    break;
            }
            return details;
        }

        /// <summary>
        /// The transaction's name is written twice, as Username and as Details.UserName.
        /// </summary>
        private static IEnumerable<ConceptModel.Transaction> ConvertTransactions(IEnumerable<EntryTransactionEntity> transactions, Func<string> generateId)
        {
            return transactions.Select(f => new ConceptModel.Transaction
            {
                Id = generateId(),
                DateTime = f.Date,
                Username = f.Name,
                Details = GetTransactionDetails(f),
            });
        }

        /// <summary>
        /// A positive MultimediaId selects the multimedia shape, and the field's Value becomes its
        /// hint text. For example, MultimediaId 7 with Value "logo" gives HintText "logo" and
        /// MultimediaId "7". Zero or a negative id gives a plain text field.
        /// </summary>
        private static ConceptModel.FieldValueBase ConvertFieldValue(EntryFieldEntity fieldEntity)
        {
            if (fieldEntity.MultimediaId > 0)
            {
                return new ConceptModel.MultimediaField
                {
                    HintText = fieldEntity.Value,
                    MultimediaId = fieldEntity.MultimediaId.ToString(),
                };
            }
            else
            {
                return new ConceptModel.TextField
                {
                    Text = fieldEntity.Value
                };
            }
        }

        /// <summary>
        /// Joins a bare file name onto the current user's temporary directory.
        /// </summary>
        private static string GetMultimediaPath(string fileName)
        {
            return Path.Combine(Path.GetTempPath(), fileName);
        }

        private static IEnumerable<EntryFieldEntity> ConvertFields(IEnumerable<ConceptModel.Field> fields)
        {
            // Reading direction: a field without a nested "Fields" array yields an empty sequence
            // instead of null.
            return fields == null ? Enumerable.Empty<EntryFieldEntity>() : fields.Select(ConvertField);
        }

        /// <summary>
        /// This reverses ConvertFieldValue. The as-casts pick the concrete value subtype. If Value
        /// is null or another subtype, neither branch runs and Value stays unset.
        /// </summary>
        private static EntryFieldEntity ConvertField(ConceptModel.Field field)
        {
            var entryFieldEntity = new EntryFieldEntity(ConvertFields(field.Fields), ConvertTransactions(field.Transactions))
            {
                Name = field.Name,
                IsDeleted = field.IsDeleted
            };

            var multimediaField = field.Value as ConceptModel.MultimediaField;
            var textField = field.Value as ConceptModel.TextField;

            if (multimediaField != null)
            {
                // int.Parse throws if the multimedia id in the JSON is not numeric.
                entryFieldEntity.MultimediaId = int.Parse(multimediaField.MultimediaId);
                entryFieldEntity.Value = multimediaField.HintText;
            }
            else if (textField != null)
            {
                entryFieldEntity.Value = textField.Text;
            }

            return entryFieldEntity;
        }

        private static IEnumerable<EntryTransactionEntity> ConvertTransactions(IEnumerable<ConceptModel.Transaction> transactions)
        {
            return transactions == null ? Enumerable.Empty<EntryTransactionEntity>() : transactions.Select(ConvertTransaction);
        }

        /// <summary>
        /// Only Create maps to Origination; Modify and every other value become Modification.
        /// </summary>
        private static Common.Entities.TransactionType ConvertTransactionType(ConceptModel.ETransactionType transactionType)
        {
            switch (transactionType)
            {
                case ConceptModel.ETransactionType.Create:
                    return Common.Entities.TransactionType.Origination;
            }
            return Common.Entities.TransactionType.Modification;
        }

        /// <summary>
        /// Details must be present, or reading its Type throws. The JSON transaction id is not
        /// kept.
        /// </summary>
        private static EntryTransactionEntity ConvertTransaction(ConceptModel.Transaction transaction)
        {
            var entryTransactionEntity = new EntryTransactionEntity
            {
                Name = transaction.Username,
                Date = transaction.DateTime,
                Type = ConvertTransactionType(transaction.Details.Type)
            };

            return entryTransactionEntity;
        }

        private static IEnumerable<ConceptModel.IndexLanguage> ConvertIndexes(IEnumerable<EntryIndexEntity> indexes, Func<string> generateId)
        {
            // Indexes sharing the same Locale and Label are merged into one language, and their
            // fields and terms are concatenated. For example, two indexes for "en-US"/"English"
            // with two terms each become one language with four terms. The locale serves as both
            // Abreviation and Id.
            return indexes.GroupBy(l => new { l.Locale, l.Label }).Select(g => new ConceptModel.IndexLanguage
            {
                Details = new ConceptModel.LanguageDescription
                {
                    Abreviation = g.Key.Locale,
                    Name = g.Key.Label,
                    Id = g.Key.Locale,
                    IsRtl = IsRtl(g.Key.Locale)
                },
                Fields = g.SelectMany(l => ConvertFields(l.Fields, generateId)),
                Terms = g.SelectMany(l => ConvertTerms(l.Terms, generateId))
            });
        }

        /// <summary>
        /// The result is false when no culture is found for the code.
        /// </summary>
        private static bool IsRtl(string isoCode)
        {
            var cultureInfoFromIsoCode = CultureUtilities.GetCultureInfoFromIsoCode(isoCode);
            return cultureInfoFromIsoCode != null && cultureInfoFromIsoCode.TextInfo.IsRightToLeft;
        }

        private static EntryIndexEntity ConvertLanguage(ConceptModel.IndexLanguage language)
        {
            // Details must be non-null. The name comes first and the abbreviation second in the
            // constructor arguments.
            return new EntryIndexEntity(language.Details.Name, language.Details.Abreviation, ConvertFields(language.Fields), ConvertTerms(language.Terms), false)
            {
                IsDeleted = language.IsDeleted
            };
        }

        private static IEnumerable<EntryIndexEntity> ConvertLanguages(IEnumerable<ConceptModel.IndexLanguage> languages)
        {
            return languages == null ? Enumerable.Empty<EntryIndexEntity>() : languages.Select(ConvertLanguage);
        }

        private static IEnumerable<EntryTermEntity> ConvertTerms(IEnumerable<ConceptModel.Term> terms)
        {
            return terms == null ? Enumerable.Empty<EntryTermEntity>() : terms.Select(ConvertTerm);
        }

        private static EntryTermEntity ConvertTerm(ConceptModel.Term term)
        {
            // This reverses ConvertTerms below. The term's JSON id is dropped, while IsDeleted and
            // UpdatedTerm carry over.
            return new EntryTermEntity(term.Value, ConvertFields(term.Fields), ConvertTransactions(term.Transactions))
            {
                IsDeleted = term.IsDeleted,
                UpdatedTerm = term.UpdatedTerm
            };
        }

        /// <summary>
        /// Terms draw from the same shared counter as fields and transactions, so ids stay unique
        /// across the whole entry.
        /// </summary>
        private static IEnumerable<ConceptModel.Term> ConvertTerms(IEnumerable<EntryTermEntity> terms, Func<string> generateId)
        {
            return terms.Select(t => new ConceptModel.Term
            {
                Id = generateId(),
                Value = t.Value,
                Fields = ConvertFields(t.Fields, generateId),
                IsDeleted = t.IsDeleted,
                UpdatedTerm = t.UpdatedTerm,
                Transactions = ConvertTransactions(t.Transactions, generateId),
            });
        }

        /// <summary>
        /// Lazily yields elements in source order, keeping only the first element for each key
        /// under the key type's default equality. For example, keys a, b, a yield the first two
        /// elements. A HashSet accepts a null key once.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var seenKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }
}
