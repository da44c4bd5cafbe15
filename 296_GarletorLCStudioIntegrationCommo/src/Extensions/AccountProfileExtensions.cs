/*
 * Turns the language expertise in a ViewLanguageExpertiseResponse into a dictionary of Vertical
 * lists with the same keys as the response. Each item under a key is read dynamically, and its
 * source and target languages and its domain code and description are copied into a new Vertical.
 * Item order within each list follows the order of enumeration.
 */
using Garletor.LanguageCloud.Common.Domain;
using Garletor.LanguageCloud.Contracts.Account.To;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.LCStudioIntegration.Common.Extensions
{
    public static class AccountProfileExtensions
    {
        public static Dictionary<string, List<Vertical>> GetVerticals(this ViewLanguageExpertiseResponse response)
        {
            var dicDomains = new Dictionary<string, List<Vertical>>();

            // When LanguageExpertise is null, the method returns an empty dictionary, not null, so
            // callers can enumerate the result without a check.
            if (response.LanguageExpertise != null)
            {
                foreach (string key in response.LanguageExpertise.Keys)
                {
                    var listDomains = new List<Vertical>();

                    var myProps = response.LanguageExpertise[key] as IEnumerable;
                    // Items are dynamic, so the languagePair members are bound at runtime, and an
                    // item without that shape fails here rather than at compile time.
                    foreach (dynamic myProp in myProps)
                    {
                        var domain = new Vertical()
                        {
                            LanguagePair = new LanguagePair()
                            {
                                From = new Language()
                                {
                                    ID = myProp.languagePair.from.id,
                                    Code = myProp.languagePair.from.code,
                                    Name = myProp.languagePair.from.name,
                                    FullName = myProp.languagePair.from.fullName
                                },
                                To = new Language()
                                {
                                    ID = myProp.languagePair.to.id,
                                    Code = myProp.languagePair.to.code,
                                    Name = myProp.languagePair.to.name,
                                    FullName = myProp.languagePair.to.fullName
                                }
                            },
                            DomainCode = myProp.languagePair.domainCode,
                            DomainDescription = myProp.languagePair.domainDescription
                        };

                        listDomains.Add(domain);
                    }

                    // Every key gets an entry, even one whose item list was empty.
                    dicDomains.Add(key, listDomains);
                }
            }
            
            return dicDomains;
        }
    }
}
