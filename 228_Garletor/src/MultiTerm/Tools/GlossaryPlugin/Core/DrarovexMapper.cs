/*
 * Translates between glossary language codes, ISO culture names and human-readable language names,
 * using three static string tables: languages with their codes, code-to-ISO overrides, and
 * culture-to-code overrides. Every public member calls Init, directly or through AllLanguages. On
 * its first run Init builds case-insensitive dictionaries and a list of GlossaryLanguage objects
 * from the tables, and later calls reuse them. Code and ISO conversions try an override table
 * first and otherwise reshape the input string. Name lookups try the English name, then the
 * operating system's localized display name, then the native name. When a key repeats, the first
 * table row wins, so reordering rows changes results.
 */
using Garletor.Core.Globalization;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Diagnostics;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// All state and members are static, so every caller shares one set of maps. Those maps are
    /// built once, on the first call that reaches Init.
    /// </summary>
    public class DrarovexMapper
    {

        /// <summary>
        /// Each row is {English name, Drarovex code}. The code column is neither unique nor always an
        /// ISO culture name, and the English names also repeat. Init relies on first-row-wins for
        /// both directions.
        /// </summary>
        private static string[,] _DrarovexLanguages = new string[,] 
        {
                        {"Afar", "AA"},
{"Afar (Djibouti)", "AA-DJ"},
{"Afar (Eritrea)", "AA-ER"},
{"Afar (Ethiopia)", "AA-ET"},
{"Afrikaans", "AF"},
{"Afrikaans (Namibia)", "AF-NA"},
{"Afrikaans (South Africa)", "AF-ZA"},
{"Aghem", "AGQ"},
{"Aghem (Cameroon)", "AGQ-CM"},
{"Akan", "AK"},
{"Akan (Ghana)", "AK-GH"},
{"Albanian", "SQ"},
{"Albanian (Albania)", "SQ-AL"},
{"Albanian (Kosovo)", "SQ-XK"},
{"Albanian (Macedonia, FYRO)", "SQ-MK"},
{"Alsatian (France)", "GSW-FR"},
{"Alsatian (Liechtenstein)", "GSW-LI"},
{"Alsatian (Switzerland)", "GSW-CH"},
{"Amharic", "AMH"},
{"Amharic (Ethiopia)", "AMH-ET"},
{"Arabic", "AR"},
{"Arabic (Algeria)", "AR-DZ"},
{"Arabic (Bahrain)", "AR-BH"},
{"Arabic (Chad)", "AR-TD"},
{"Arabic (Comoros)", "AR-KM"},
{"Arabic (Djibouti)", "AR-DJ"},
{"Arabic (Egypt)", "AR-EG"},
{"Arabic (Eritrea)", "AR-ER"},
{"Arabic (Iraq)", "AR-IQ"},
{"Arabic (Israel)", "AR-IL"},
{"Arabic (Jordan)", "AR-JO"},
{"Arabic (Kuwait)", "AR-KW"},
{"Arabic (Lebanon)", "AR-LB"},
{"Arabic (Libya)", "AR-LY"},
{"Arabic (Mauritania)", "AR-MR"},
{"Arabic (Morocco)", "AR-MA"},
{"Arabic (Oman)", "AR-OM"},
{"Arabic (Palestinian Authority)", "AR-PS"},
{"Arabic (Qatar)", "AR-QA"},
{"Arabic (Saudi Arabia)", "AR-SA"},
{"Arabic (Somalia)", "AR-SO"},
{"Arabic (South Sudan)", "AR-SS"},
{"Arabic (Sudan)", "AR-SD"},
{"Arabic (Syria)", "AR-SY"},
{"Arabic (Tunisia)", "AR-TN"},
{"Arabic (United Arab Emirates)", "AR-AE"},
{"Arabic (World)", "AR-001"},
{"Arabic (Yemen)", "AR-YE"},
{"Armenian", "AM"},
{"Armenian (Armenia)", "AM-AM"},
{"Assamese", "AS"},
{"Assamese (India)", "AS-IN"},
{"Asturian", "AST"},
{"Asturian (Spain)", "AST-ES"},
{"Asu", "ASA"},
{"Asu (Tanzania)", "ASA-TZ"},
{"Aymara", "QU-AY-GARLETOR"},
{"Azeri", "AZ"},
{"Azeri (Cyrillic, Azerbaijan)", "AZ-CYRL-AZ"},
{"Azeri (Cyrillic)", "AZ-CY"},
{"Azeri (Latin, Azerbaijan)", "AZ-LATN-AZ"},
{"Azeri (Latin)", "AZ-LT"},
{"Bafia", "KSF"},
{"Bafia (Cameroon)", "KSF-CM"},
{"Bamanankan", "BM"},
{"Bamanankan (Latin, Mali)", "BM-LATN-ML"},
{"Bamanankan (Latin)", "BM-LATN"},
{"Basaa", "BAS"},
{"Basaa (Cameroon)", "BAS-CM"},
{"Bashkir", "BA"},
{"Bashkir (Russia)", "BA-RU"},
{"Basque", "EU"},
{"Basque (Basque)", "EU-ES"},
{"Belarusian", "BE"},
{"Belarusian (Belarus)", "BE-BY"},
{"Bemba", "BEM"},
{"Bemba (Zambia)", "BEM-ZM"},
{"Bena", "BEZ"},
{"Bena (Tanzania)", "BEZ-TZ"},
{"Bengali", "BN"},
{"Bengali (Bangladesh)", "BN-BD"},
{"Bengali (India)", "BN-IN"},
{"Bihari", "HI-BH-GARLETOR"},
{"Bislama", "BIS-BI-GARLETOR"},
{"Blin", "BYN"},
{"Blin (Eritrea)", "BYN-ER"},
{"Bodo", "BRX"},
{"Bodo (India)", "BRX-IN"},
{"Bosnian", "BS"},
{"Bosnian (Cyrillic, Bosnia and Herzegovina)", "SH-CYRL-BA"},
{"Bosnian (Cyrillic)", "SH-BCY"},
{"Bosnian (Latin, Bosnia and Herzegovina)", "SH-B2"},
{"Bosnian (Latin)", "SH-BLT"},
{"Breton", "BR"},
{"Breton (France)", "BR-FR"},
{"Bulgarian", "BG"},
{"Bulgarian (Bulgaria)", "BG-BG"},
{"Burmese", "MY"},
{"Burmese (Myanmar)", "MY-MM"},
{"Catalan", "CA"},
{"Catalan (Andorra)", "CA-AD"},
{"Catalan (Catalan)", "CA-ES"},
{"Catalan (France)", "CA-FR"},
{"Catalan (Italy)", "CA-IT"},
{"Central Atlas Tamazight", "TZM"},
{"Central Atlas Tamazight (Latin, Algeria)", "TZM-LAT-DZ"},
{"Central Atlas Tamazight (Latin, Morocco)", "TZM-LATN-MA"},
{"Central Atlas Tamazight (Latin)", "TZM-LATN"},
{"Central Atlas Tamazight (Tifinagh, Morocco)", "TZM-TFN-MA"},
{"Central Atlas Tamazight (Tifinagh)", "TZM-TFNG"},
{"Central Kurdish", "KU-ARAB"},
{"Central Kurdish", "KU-ARAB"},
{"Central Kurdish (Perso-Arabic, Iraq)", "KU-ARAB-IQ"},
{"Cherokee", "CHR-CHER"},
{"Cherokee", "CHR-CHER"},
{"Cherokee (Cherokee, United States)", "CHR-CHE-US"},
{"Chewa", "SW-NY-GARLETOR"},
{"Chiga", "CGG"},
{"Chiga (Uganda)", "CGG-UG"},
{"Chinese", "ZH"},
{"Chinese (Simplified Han, Hong Kong SAR)", "ZH-HANS-HK"},
{"Chinese (Simplified Han, Macao SAR)", "ZH-HANS-MO"},
{"Chinese (Simplified, China)", "ZH-CN"},
{"Chinese (Simplified, Singapore)", "ZH-SG"},
{"Chinese (Simplified)", "ZH-HANS"},
{"Chinese (Simplified) Legacy", "ZH-CHS"},
{"Chinese (Traditional, Hong Kong SAR)", "ZH-HK"},
{"Chinese (Traditional, Macao SAR)", "ZH-MO"},
{"Chinese (Traditional, Taiwan)", "ZH-TW"},
{"Chinese (Traditional)", "ZH-HANT"},
{"Chinese (Traditional) Legacy", "ZH-CHT"},
{"Colognian", "KSH"},
{"Colognian (Germany)", "KSH-DE"},
{"Congo Swahili", "SWC"},
{"Cornish", "KW"},
{"Cornish (United Kingdom)", "KW-GB"},
{"Corsican", "CO"},
{"Corsican (France)", "CO-FR"},
{"Croatian", "SH"},
{"Croatian (Bosnia and Herzegovina)", "SH-B1"},
{"Croatian (Croatia)", "SH-HR"},
{"Czech", "CS"},
{"Czech (Czechia)", "CS-CZ"},
{"Danish", "DA"},
{"Danish (Denmark)", "DA-DK"},
{"Danish (Greenland)", "DA-GL"},
{"Dari", "PRS"},
{"Dari (Afghanistan)", "PRS-AF"},
{"Divehi", "DIV"},
{"Divehi (Maldives)", "DIV-MV"},
{"Duala", "DUA"},
{"Duala (Cameroon)", "DUA-CM"},
{"Dutch", "NL"},
{"Dutch (Aruba)", "NL-AW"},
{"Dutch (Belgium)", "NL-BE"},
{"Dutch (Bonaire, Sint Eustatius and Saba)", "NL-BQ"},
{"Dutch (Curaçao)", "NL-CW"},
{"Dutch (Netherlands)", "NL-NL"},
{"Dutch (Sint Maarten)", "NL-SX"},
{"Dutch (Suriname)", "NL-SR"},
{"Dzongkha", "DZ"},
{"Dzongkha (Bhutan)", "DZ-BT"},
{"Embu", "EBU"},
{"Embu (Kenya)", "EBU-KE"},
{"English", "EN"},
{"English (American Samoa)", "EN-AS"},
{"English (Anguilla)", "EN-AI"},
{"English (Antigua and Barbuda)", "EN-AG"},
{"English (Australia)", "EN-AU"},
{"English (Bahamas)", "EN-BS"},
{"English (Barbados)", "EN-BB"},
{"English (Belgium)", "EN-BE"},
{"English (Belize)", "EN-BZ"},
{"English (Bermuda)", "EN-BM"},
{"English (Botswana)", "EN-BW"},
{"English (British Indian Ocean Territory)", "EN-IO"},
{"English (British Virgin Islands)", "EN-VG"},
{"English (Cameroon)", "EN-CM"},
{"English (Canada)", "EN-CA"},
{"English (Caribbean)", "EN-CB"},
{"English (Cayman Islands)", "EN-KY"},
{"English (Christmas Island)", "EN-CX"},
{"English (Cocos (Keeling) Islands)", "EN-CC"},
{"English (Cook Islands)", "EN-CK"},
{"English (Dominica)", "EN-DM"},
{"English (Eritrea)", "EN-ER"},
{"English (Europe)", "EN-150"},
{"English (Falkland Islands)", "EN-FK"},
{"English (Fiji)", "EN-FJ"},
{"English (Gambia)", "EN-GM"},
{"English (Ghana)", "EN-GH"},
{"English (Gibraltar)", "EN-GI"},
{"English (Grenada)", "EN-GD"},
{"English (Guam)", "EN-GU"},
{"English (Guernsey)", "EN-GG"},
{"English (Guyana)", "EN-GY"},
{"English (Hong Kong)", "EN-HK"},
{"English (India)", "EN-IN"},
{"English (Ireland)", "EN-IE"},
{"English (Isle of Man)", "EN-IM"},
{"English (Jamaica)", "EN-JM"},
{"English (Jersey)", "EN-JE"},
{"English (Kenya)", "EN-KE"},
{"English (Kiribati)", "EN-KI"},
{"English (Lesotho)", "EN-LS"},
{"English (Liberia)", "EN-LR"},
{"English (Macao SAR)", "EN-MO"},
{"English (Madagascar)", "EN-MG"},
{"English (Malawi)", "EN-MW"},
{"English (Malaysia)", "EN-MY"},
{"English (Malta)", "EN-MT"},
{"English (Marshall Islands)", "EN-MH"},
{"English (Mauritius)", "EN-MU"},
{"English (Micronesia)", "EN-FM"},
{"English (Montserrat)", "EN-MS"},
{"English (Namibia)", "EN-NA"},
{"English (Nauru)", "EN-NR"},
{"English (New Zealand)", "EN-NZ"},
{"English (Nigeria)", "EN-NG"},
{"English (Niue)", "EN-NU"},
{"English (Norfolk Island)", "EN-NF"},
{"English (Northern Mariana Islands)", "EN-MP"},
{"English (Pakistan)", "EN-PK"},
{"English (Palau)", "EN-PW"},
{"English (Papua New Guinea)", "EN-PG"},
{"English (Philippines)", "EN-PH"},
{"English (Pitcairn Islands)", "EN-PN"},
{"English (Puerto Rico)", "EN-PR"},
{"English (Rwanda)", "EN-RW"},
{"English (Saint Kitts and Nevis)", "EN-KN"},
{"English (Saint Lucia)", "EN-LC"},
{"English (Saint Vincent and the Grenadines)", "EN-VC"},
{"English (Samoa)", "EN-WS"},
{"English (Seychelles)", "EN-SC"},
{"English (Sierra Leone)", "EN-SL"},
{"English (Singapore)", "EN-SG"},
{"English (Sint Maarten)", "EN-SX"},
{"English (Solomon Islands)", "EN-SB"},
{"English (South Africa)", "EN-ZA"},
{"English (South Sudan)", "EN-SS"},
{"English (St Helena, Ascension, Tristan da Cunha)", "EN-SH"},
{"English (Sudan)", "EN-SD"},
{"English (Swaziland)", "EN-SZ"},
{"English (Tanzania)", "EN-TZ"},
{"English (Tokelau)", "EN-TK"},
{"English (Tonga)", "EN-TO"},
{"English (Trinidad and Tobago)", "EN-TT"},
{"English (Turks and Caicos Islands)", "EN-TC"},
{"English (Tuvalu)", "EN-TV"},
{"English (U.S. Virgin Islands)", "EN-VI"},
{"English (Uganda)", "EN-UG"},
{"English (United Kingdom)", "EN-GB"},
{"English (United States)", "EN-US"},
{"English (US Minor Outlying Islands)", "EN-UM"},
{"English (Vanuatu)", "EN-VU"},
{"English (World)", "EN-001"},
{"English (Zambia)", "EN-ZM"},
{"English (Zimbabwe)", "EN-ZW"},
{"Esperanto", "EO"},
{"Esperanto (World)", "EO-001"},
{"Estonian", "ET"},
{"Estonian (Estonia)", "ET-EE"},
{"Ewe", "EE"},
{"Ewe (Ghana)", "EE-GH"},
{"Ewe (Togo)", "EE-TG"},
{"Ewondo", "EWO"},
{"Ewondo (Cameroon)", "EWO-CM"},
{"Faroese", "FO"},
{"Faroese (Faroe Islands)", "FO-FO"},
{"Fijian", "FIJ-FJ-GARLETOR"},
{"Filipino", "TL"},
{"Filipino (Philippines)", "TL-PH"},
{"Finnish", "FI"},
{"Finnish (Finland)", "FI-FI"},
{"French", "FR"},
{"French (Algeria)", "FR-DZ"},
{"French (Belgium)", "FR-BE"},
{"French (Benin)", "FR-BJ"},
{"French (Burkina Faso)", "FR-BF"},
{"French (Burundi)", "FR-BI"},
{"French (Cameroon)", "FR-CM"},
{"French (Canada)", "FR-CA"},
{"French (Central African Republic)", "FR-CF"},
{"French (Chad)", "FR-TD"},
{"French (Comoros)", "FR-KM"},
{"French (Congo)", "FR-CG"},
{"French (Djibouti)", "FR-DJ"},
{"French (Equatorial Guinea)", "FR-GQ"},
{"French (France)", "FR-FR"},
{"French (French Guiana)", "FR-GF"},
{"French (French Polynesia)", "FR-PF"},
{"French (Gabon)", "FR-GA"},
{"French (Guadeloupe)", "FR-GP"},
{"French (Guinea)", "FR-GN"},
{"French (Haiti)", "FR-HT"},
{"French (Ivory Coast)", "FR-CI"},
{"French (Luxembourg)", "FR-LU"},
{"French (Madagascar)", "FR-MG"},
{"French (Mali)", "FR-ML"},
{"French (Martinique)", "FR-MQ"},
{"French (Mauritania)", "FR-MR"},
{"French (Mauritius)", "FR-MU"},
{"French (Mayotte)", "FR-YT"},
{"French (Monaco)", "FR-MC"},
{"French (Morocco)", "FR-MA"},
{"French (New Caledonia)", "FR-NC"},
{"French (Niger)", "FR-NE"},
{"French (Réunion)", "FR-RE"},
{"French (Rwanda)", "FR-RW"},
{"French (Saint Barthélemy)", "FR-BL"},
{"French (Saint Martin)", "FR-MF"},
{"French (Saint Pierre and Miquelon)", "FR-PM"},
{"French (Senegal)", "FR-SN"},
{"French (Seychelles)", "FR-SC"},
{"French (Switzerland)", "FR-CH"},
{"French (Syria)", "FR-SY"},
{"French (Togo)", "FR-TG"},
{"French (Tunisia)", "FR-TN"},
{"French (Vanuatu)", "FR-VU"},
{"French (Wallis and Futuna)", "FR-WF"},
{"French Congo (DRC)", "FR-CD"},
{"Friulian", "FUR"},
{"Friulian (Italy)", "FUR-IT"},
{"Fulah (Latin, Senegal)", "FF-LATN-SN"},
{"Fulah (Latin)", "FF-LATN"},
{"Fulah (Latin)", "FF-LATN"},
{"Galician", "GL"},
{"Galician (Galician)", "GL-ES"},
{"Ganda", "LG"},
{"Ganda (Uganda)", "LG-UG"},
{"Georgian", "KA"},
{"Georgian (Georgia)", "KA-GE"},
{"German", "DE"},
{"German (Austria)", "DE-AT"},
{"German (Belgium)", "DE-BE"},
{"German (Germany)", "DE-DE"},
{"German (Liechtenstein)", "DE-LI"},
{"German (Luxembourg)", "DE-LU"},
{"German (Switzerland)", "DE-CH"},
{"Greek", "EL"},
{"Greek (Cyprus)", "EL-CY"},
{"Greek (Greece)", "EL-GR"},
{"Guarani", "GN"},
{"Guarani (Paraguay)", "GN-PY"},
{"Gujarati", "GU"},
{"Gujarati (India)", "GU-IN"},
{"Gusii", "GUZ"},
{"Gusii (Kenya)", "GUZ-KE"},
{"Hausa", "HA"},
{"Hausa (Latin, Ghana)", "HA-LATN-GH"},
{"Hausa (Latin, Niger)", "HA-LATN-NE"},
{"Hausa (Latin, Nigeria)", "HA-LATN-NG"},
{"Hausa (Latin)", "HA-LATN"},
{"Hawaiian", "HAW"},
{"Hawaiian (United States)", "HAW-US"},
{"Hebrew", "IW"},
{"Hebrew (Israel)", "IW-IL"},
{"Hindi", "HI"},
{"Hindi (India)", "HI-IN"},
{"Hmong", "ZH-HM-GARLETOR"},
{"Hungarian", "HU"},
{"Hungarian (Hungary)", "HU-HU"},
{"Icelandic", "IS"},
{"Icelandic (Iceland)", "IS-IS"},
{"Igbo", "IG"},
{"Igbo (Nigeria)", "IG-NG"},
{"Indonesian", "ID"},
{"Indonesian (Indonesia)", "ID-ID"},
{"Interlingua", "IA"},
{"Interlingua (France)", "IA-FR"},
{"Interlingua (World)", "IA-001"},
{"Inuktitut", "IU"},
{"Inuktitut (Latin, Canada)", "IU-LATN-CA"},
{"Inuktitut (Latin)", "IU-LATN"},
{"Inuktitut (Syllabics, Canada)", "IU-CANS-CA"},
{"Inuktitut (Syllabics)", "IU-CANS"},
{"Inupiaq", "IU-IK-GARLETOR"},
{"Irish", "GA"},
{"Irish (Ireland)", "GA-IE"},
{"isiXhosa", "XH"},
{"isiXhosa (South Africa)", "XH-ZA"},
{"isiZulu", "ZU"},
{"isiZulu (South Africa)", "ZU-ZA"},
{"Italian", "IT"},
{"Italian (Italy)", "IT-IT"},
{"Italian (San Marino)", "IT-SM"},
{"Italian (Switzerland)", "IT-CH"},
{"Japanese", "JA"},
{"Japanese (Japan)", "JA-JP"},
{"Javanese", "JV"},
{"Javanese (Indonesia)", "JV-LATN-ID"},
{"Javanese (Latin)", "JV-LATN"},
{"Jola-Fonyi", "DYO"},
{"Jola-Fonyi (Senegal)", "DYO-SN"},
{"K'iche'", "QUC"},
{"K'iche' (Latin, Guatemala)", "QUT-GT"},
{"K'iche' (Latin)", "QUT"},
{"Kabuverdianu", "KEA"},
{"Kabuverdianu (Cabo Verde)", "KEA-CV"},
{"Kabyle", "KAB"},
{"Kabyle (Algeria)", "KAB-DZ"},
{"Kako", "KKJ"},
{"Kako (Cameroon)", "KKJ-CM"},
{"Kalaallisut", "KL"},
{"Kalaallisut (Greenland)", "KL-GL"},
{"Kalenjin", "KLN"},
{"Kalenjin (Kenya)", "KLN-KE"},
{"Kamba", "KAM"},
{"Kamba (Kenya)", "KAM-KE"},
{"Kannada", "KN"},
{"Kannada (India)", "KN-IN"},
{"Kashmiri", "KS"},
{"Kashmiri (Perso-Arabic, India)", "KS-ARAB-IN"},
{"Kashmiri (Perso-Arabic)", "KS-ARAB"},
{"Kazakh", "KK"},
{"Kazakh (Kazakhstan)", "KK-KZ"},
{"Khmer", "KM"},
{"Khmer (Cambodia)", "KM-KH"},
{"Kikuyu", "KI"},
{"Kikuyu (Kenya)", "KI-KE"},
{"Kinyarwanda", "RW"},
{"Kinyarwanda (Rwanda)", "RW-RW"},
{"Kiswahili", "SW"},
{"Kiswahili (Kenya)", "SW-KE"},
{"Kiswahili (Tanzania)", "SW-TZ"},
{"Kiswahili (Uganda)", "SW-UG"},
{"Konkani", "KOK"},
{"Konkani (India)", "KOK-IN"},
{"Korean", "KO"},
{"Korean (Korea)", "KO-KR"},
{"Koyra Chiini", "KHQ"},
{"Koyra Chiini (Mali)", "KHQ-ML"},
{"Koyraboro Senni", "SES"},
{"Koyraboro Senni (Mali)", "SES-ML"},
{"Kwasio", "NMG"},
{"Kwasio (Cameroon)", "NMG-CM"},
{"Kyrgyz", "KY"},
{"Kyrgyz (Kyrgyzstan)", "KY-KG"},
{"Lakota", "LKT"},
{"Lakota (United States)", "LKT-US"},
{"Langi", "LAG"},
{"Langi (Tanzania)", "LAG-TZ"},
{"Lao", "LO"},
{"Lao (Laos)", "LO-LA"},
{"Latvian", "LV"},
{"Latvian (Latvia)", "LV-LV"},
{"Lingala", "LN"},
{"Lingala (Angola)", "LN-AO"},
{"Lingala (Central African Republic)", "LN-CF"},
{"Lingala (Congo DRC)", "LN-CD"},
{"Lingala (Congo)", "LN-CG"},
{"Lithuanian", "LT"},
{"Lithuanian (Lithuania)", "LT-LT"},
{"Lower Sorbian", "SO"},
{"Lower Sorbian (Germany)", "SO-DDE"},
{"Luba-Katanga", "LU"},
{"Luba-Katanga (Congo DRC)", "LU-CD"},
{"Luo", "LUO"},
{"Luo (Kenya)", "LUO-KE"},
{"Luxembourgish", "LB"},
{"Luxembourgish (Luxembourg)", "LB-LU"},
{"Luyia", "LUY"},
{"Luyia (Kenya)", "LUY-KE"},
{"Macedonian (Former Yugoslav Republic of Macedonia)", "MK-MK"},
{"Macedonian (FYROM)", "MK"},
{"Machame", "JMC"},
{"Machame (Tanzania)", "JMC-TZ"},
{"Makhuwa-Meetto", "MGH"},
{"Makhuwa-Meetto (Mozambique)", "MGH-MZ"},
{"Makonde", "KDE"},
{"Makonde (Tanzania)", "KDE-TZ"},
{"Malagasy", "MG"},
{"Malagasy (Madagascar)", "MG-MG"},
{"Malay", "MS"},
{"Malay (Brunei)", "MS-BN"},
{"Malay (Latin, Singapore)", "MS-SG"},
{"Malay (Malaysia)", "MS-MY"},
{"Malayalam", "ML"},
{"Malayalam (India)", "ML-IN"},
{"Maltese", "MT"},
{"Maltese (Malta)", "MT-MT"},
{"Manipuri", "MNI"},
{"Manx", "GV"},
{"Manx (Isle of Man)", "GV-IM"},
{"Maori", "MI"},
{"Maori (New Zealand)", "MI-NZ"},
{"Mapuche", "ARN"},
{"Mapuche (Chile)", "ARN-CL"},
{"Marathi", "MR"},
{"Marathi (India)", "MR-IN"},
{"Masai", "MAS"},
{"Masai (Kenya)", "MAS-KE"},
{"Masai (Tanzania)", "MAS-TZ"},
{"Meru", "MER"},
{"Meru (Kenya)", "MER-KE"},
{"Metaʼ", "MGO"},
{"Metaʼ (Cameroon)", "MGO-CM"},
{"Mohawk", "MOH"},
{"Mohawk (Mohawk)", "MOH-CA"},
{"Mongolian", "MN-CYRL"},
{"Mongolian", "MN-CYRL"},
{"Mongolian (Mongolia)", "MN-MN"},
{"Mongolian (Traditional Mongolian, China)", "MN-MONG-CN"},
{"Mongolian (Traditional Mongolian, Mongolia)", "MN-MONG-MN"},
{"Mongolian (Traditional Mongolian)", "MN-MONG"},
{"Morisyen", "MFE"},
{"Morisyen (Mauritius)", "MFE-MU"},
{"Mundang", "MUA"},
{"Mundang (Cameroon)", "MUA-CM"},
{"N'ko", "NQO"},
{"N'ko (Guinea)", "NQO-GN"},
{"Nama", "NAQ"},
{"Nama (Namibia)", "NAQ-NA"},
{"Nauru", "HAW-NA-GARLETOR"},
{"Nepali", "NEP"},
{"Nepali (India)", "NEP-IN"},
{"Nepali (Nepal)", "NEP-NP"},
{"Ngiemboon", "NNH"},
{"Ngiemboon (Cameroon)", "NNH-CM"},
{"Ngomba", "JGO"},
{"Ngomba (Cameroon)", "JGO-CM"},
{"North Ndebele", "ND"},
{"North Ndebele (Zimbabwe)", "ND-ZW"},
{"Northern Sami", "SE"},
{"Norwegian", "NO"},
{"Norwegian Bokmål", "NB"},
{"Norwegian Bokmål (Norway)", "NO-NO"},
{"Norwegian Bokmål (Svalbard and Jan Mayen)", "NO-SJ"},
{"Norwegian Nynorsk", "NN"},
{"Norwegian Nynorsk (Norway)", "NO-NY"},
{"Nuer", "NUS"},
{"Nyankole", "NYN"},
{"Nyankole (Uganda)", "NYN-UG"},
{"Occitan", "OC"},
{"Occitan (France)", "OC-FR"},
{"Oriya", "OR"},
{"Oriya (India)", "OR-IN"},
{"Oromo", "OM"},
{"Oromo (Ethiopia)", "OM-ET"},
{"Oromo (Kenya)", "OM-KE"},
{"Ossetian", "OS"},
{"Ossetic (Georgia)", "OS-GE"},
{"Ossetic (Russia)", "OS-RU"},
{"Papiamento", "PAP"},
{"Pashto", "PS"},
{"Pashto (Afghanistan)", "PS-AF"},
{"Persian", "FA"},
{"Persian (Iran)", "FA-IR"},
{"Polish", "PL"},
{"Polish (Poland)", "PL-PL"},
{"Portuguese", "PT"},
{"Portuguese (Angola)", "PT-AO"},
{"Portuguese (Brazil)", "PT-BR"},
{"Portuguese (Cabo Verde)", "PT-CV"},
{"Portuguese (Guinea-Bissau)", "PT-GW"},
{"Portuguese (Macao SAR)", "PT-MO"},
{"Portuguese (Mozambique)", "PT-MZ"},
{"Portuguese (Portugal)", "PT-PT"},
{"Portuguese (São Tomé and Príncipe)", "PT-ST"},
{"Portuguese (Timor-Leste)", "PT-TL"},
{"Punjabi", "PA-ARAB"},
{"Punjabi", "PA-ARAB"},
{"Punjabi (India)", "PA-IN"},
{"Punjabi (Pakistan)", "PA-ARAB-PK"},
{"Quechua", "QU"},
{"Quechua (Bolivia)", "QU-BO"},
{"Quechua (Ecuador)", "QU-EC"},
{"Quechua (Peru)", "QU-PE"},
{"Romanian", "RO"},
{"Romanian (Moldova)", "RO-MD"},
{"Romanian (Romania)", "RO-RO"},
{"Romansh", "RM"},
{"Romansh (Switzerland)", "RM-CH"},
{"Rombo", "ROF"},
{"Rombo (Tanzania)", "ROF-TZ"},
{"Rundi", "RN"},
{"Rundi (Burundi)", "RN-BI"},
{"Russian", "RU"},
{"Russian (Belarus)", "RU-BY"},
{"Russian (Kazakhstan)", "RU-KZ"},
{"Russian (Kyrgyzstan)", "RU-KG"},
{"Russian (Moldova)", "RU-MD"},
{"Russian (Russia)", "RU-RU"},
{"Russian (Ukraine)", "RU-UA"},
{"Rwa", "RWK"},
{"Rwa (Tanzania)", "RWK-TZ"},
{"Saho", "SSY"},
{"Saho (Eritrea)", "SSY-ER"},
{"Samburu", "SAQ"},
{"Samburu (Kenya)", "SAQ-KE"},
{"Sami (Inari)", "SE-SMN"},
{"Sami (Lule)", "SE-SMJ"},
{"Sami (Skolt)", "SE-SMS"},
{"Sami (Southern)", "SE-SMA"},
{"Sami, Inari (Finland)", "SE-NFI"},
{"Sami, Lule (Norway)", "SE-JNO"},
{"Sami, Lule (Sweden)", "SE-JSE"},
{"Sami, Northern (Finland)", "SE-FI"},
{"Sami, Northern (Norway)", "SE-NO"},
{"Sami, Northern (Sweden)", "SE-SE"},
{"Sami, Skolt (Finland)", "SE-SFI"},
{"Sami, Southern (Norway)", "SE-ANO"},
{"Sami, Southern (Sweden)", "SE-ASE"},
{"Samoan", "HAW-SM-GARLETOR"},
{"Sango", "SG"},
{"Sango (Central African Republic)", "SG-CF"},
{"Sangu", "SBP"},
{"Sangu (Tanzania)", "SBP-TZ"},
{"Sanskrit", "SA"},
{"Sanskrit (India)", "SA-IN"},
{"Scottish Gaelic", "GD"},
{"Scottish Gaelic (United Kingdom)", "GD-GB"},
{"Sena", "SEH"},
{"Sena (Mozambique)", "SEH-MZ"},
{"Serbian", "SH-SR"},
{"Serbian (Cyrillic, Bosnia and Herzegovina)", "SH-B4"},
{"Serbian (Cyrillic, Kosovo)", "SH-CYRL-XK"},
{"Serbian (Cyrillic, Montenegro)", "SH-CYRL-ME"},
{"Serbian (Cyrillic, Serbia)", "SH-CYRL-RS"},
{"Serbian (Cyrillic)", "SH-YU"},
{"Serbian (Latin, Bosnia & Herzegovina)", "SH-B3"},
{"Serbian (Latin, Kosovo)", "SH-LATN-XK"},
{"Serbian (Latin, Montenegro)", "SH-LATN-ME"},
{"Serbian (Latin, Serbia)", "SH-LATN-RS"},
{"Serbian (Latin)", "SH-SR"},
{"Sesotho", "ST"},
{"Sesotho (Lesotho)", "ST-LS"},
{"Sesotho (South Africa)", "ST-ZA"},
{"Sesotho sa Leboa", "NS"},
{"Sesotho sa Leboa (South Africa)", "NS-ZA"},
{"Setswana", "TN"},
{"Setswana (Botswana)", "TN-BW"},
{"Setswana (South Africa)", "TN-ZA"},
{"Shambala", "KSB"},
{"Shambala (Tanzania)", "KSB-TZ"},
{"Shona", "SN"},
{"Shona (Latin, Zimbabwe)", "SN-LATN-ZW"},
{"Shona (Latin)", "SN-LATN"},
{"Sindhi", "SD-ARAB"},
{"Sindhi", "SD-ARAB"},
{"Sindhi (Pakistan)", "SD-ARAB-PK"},
{"Sinhala", "SI"},
{"Sinhala (Sri Lanka)", "SI-LK"},
{"siSwati", "SS"},
{"siSwati (Eswatini)", "SS-SZ"},
{"siSwati (South Africa)", "SS-ZA"},
{"Slovak", "SK"},
{"Slovak (Slovakia)", "SK-SK"},
{"Slovenian", "SL"},
{"Slovenian (Slovenia)", "SL-SI"},
{"Soga", "XOG"},
{"Soga (Uganda)", "XOG-UG"},
{"Somali", "SOM"},
{"Somali (Djibouti)", "SOM-DJ"},
{"Somali (Ethiopia)", "SOM-ET"},
{"Somali (Kenya)", "SOM-KE"},
{"Somali (Somalia)", "SOM-SO"},
{"South Ndebele", "NR"},
{"South Ndebele (South Africa)", "NR-ZA"},
{"Spanish", "ES"},
{"Spanish (Argentina)", "ES-AR"},
{"Spanish (Bolivia)", "ES-BO"},
{"Spanish (Chile)", "ES-CL"},
{"Spanish (Colombia)", "ES-CO"},
{"Spanish (Costa Rica)", "ES-CR"},
{"Spanish (Cuba)", "ES-CU"},
{"Spanish (Dominican Republic)", "ES-DO"},
{"Spanish (Ecuador)", "ES-EC"},
{"Spanish (El Salvador)", "ES-SV"},
{"Spanish (Equatorial Guinea)", "ES-GQ"},
{"Spanish (Guatemala)", "ES-GT"},
{"Spanish (Honduras)", "ES-HN"},
{"Spanish (International)", "ES-EM"},
{"Spanish (Latin America)", "ES-419"},
{"Spanish (Mexico)", "ES-MX"},
{"Spanish (Modern)", "ES-MO-GARLETOR"},
{"Spanish (Nicaragua)", "ES-NI"},
{"Spanish (Panama)", "ES-PA"},
{"Spanish (Paraguay)", "ES-PY"},
{"Spanish (Peru)", "ES-PE"},
{"Spanish (Philippines)", "ES-PH"},
{"Spanish (Puerto Rico)", "ES-PR"},
{"Spanish (Spain)", "ES-ES"},
{"Spanish (United States)", "ES-US"},
{"Spanish (Uruguay)", "ES-UY"},
{"Spanish (Venezuela)", "ES-VE"},
{"Standard Morrocan Tamazight", "ZGH"},
{"Standard Morrocan Tamazight (Tifinagh, Morocco)", "ZGH-TFN-MA"},
{"Standard Morrocan Tamazight (Tifinagh)", "ZGH-TFNG"},
{"Sundanese (Roman)", "ML-SU-GARLETOR"},
{"Swedish", "SV"},
{"Swedish (Åland Islands)", "SV-AX"},
{"Swedish (Finland)", "SV-FI"},
{"Swedish (Sweden)", "SV-SE"},
{"Swiss German", "GSW"},
{"Syriac", "SYR"},
{"Syriac (Syria)", "SYR-SY"},
{"Tachelhit", "SHI"},
{"Tachelhit (Latin, Morocco)", "SHI-LAT-MA"},
{"Tachelhit (Latin)", "SHI-LATN"},
{"Tachelhit (Tifinagh, Morocco)", "SHI-TFN-MA"},
{"Tachelhit (Tifinagh)", "SHI-TFNG"},
{"Taita", "DAV"},
{"Taita (Kenya)", "DAV-KE"},
{"Tajik", "TG"},
{"Tajik (Cyrillic, Tajikistan)", "TG-CYRL-TJ"},
{"Tajik (Cyrillic)", "TG-CYRL"},
{"Tamil", "TA"},
{"Tamil (India)", "TA-IN"},
{"Tamil (Malaysia)", "TA-MY"},
{"Tamil (Singapore)", "TA-SG"},
{"Tamil (Sri Lanka)", "TA-LK"},
{"Tasawaq", "TWQ"},
{"Tasawaq (Niger)", "TWQ-NE"},
{"Tatar", "TT"},
{"Tatar (Russia)", "TT-RU"},
{"Telugu", "TE"},
{"Telugu (India)", "TE-IN"},
{"Teso", "TEO"},
{"Teso (Kenya)", "TEO-KE"},
{"Teso (Uganda)", "TEO-UG"},
{"Thai", "TH"},
{"Thai (Thailand)", "TH-TH"},
{"Tibetan", "BO"},
{"Tibetan (China)", "BO-CN"},
{"Tibetan (India)", "BO-IN"},
{"Tigre", "TIG"},
{"Tigre (Eritrea)", "TIG-ER"},
{"Tigrinya", "TI"},
{"Tigrinya (Eritrea)", "TI-ER"},
{"Tigrinya (Ethiopia)", "TI-ET"},
{"Tongan", "TO"},
{"Tongan (Tonga)", "TO-TO"},
{"Turkish", "TR"},
{"Turkish (Cyprus)", "TR-CY"},
{"Turkish (Turkey)", "TR-TR"},
{"Turkmen", "TK"},
{"Turkmen (Turkmenistan)", "TK-TM"},
{"Ukrainian", "UK"},
{"Ukrainian (Ukraine)", "UK-UA"},
{"Upper Sorbian", "SO"},
{"Upper Sorbian (Germany)", "SO-HDE"},
{"Urdu", "UR"},
{"Urdu (India)", "UR-IN"},
{"Urdu (Pakistan)", "UR-PK"},
{"Uyghur", "UG"},
{"Uyghur (China)", "UG-CN"},
{"Uzbek", "UZ"},
{"Uzbek (Cyrillic, Uzbekistan)", "UZ-CY"},
{"Uzbek (Latin, Uzbekistan)", "UZ-LT"},
{"Uzbek (Perso-Arabic, Afghanistan)", "UZ-ARAB-AF"},
{"Uzbek (Perso-Arabic)", "UZ-ARAB"},
{"Vai", "VAI"},
{"Vai (Latin, Liberia)", "VAI-LAT-LR"},
{"Vai (Latin)", "VAI-LATN"},
{"Vai (Vai, Liberia)", "VAI-VAI-LR"},
{"Vai (Vai)", "VAI-VAII"},
{"Valencian (Spain)", "CA-ES-VALENCIA"},
{"Venda", "VE"},
{"Venda (South Africa)", "VE-ZA"},
{"Vietnamese", "VI"},
{"Vietnamese (Vietnam)", "VI-VN"},
{"Volapük", "VO"},
{"Volapük (World)", "VO-001"},
{"Vunjo", "VUN"},
{"Vunjo (Tanzania)", "VUN-TZ"},
{"Walser", "WAE"},
{"Walser (Switzerland)", "WAE-CH"},
{"Welsh", "CY"},
{"Welsh (United Kingdom)", "CY-GB"},
{"Western Frisian", "FY"},
{"Western Frisian (Netherlands)", "FY-NL"},
{"Wolaytta", "WAL"},
{"Wolaytta (Ethiopia)", "WAL-ET"},
{"Wolof", "WO"},
{"Wolof (Senegal)", "WO-SN"},
{"Xitsonga", "TS"},
{"Xitsonga (South Africa)", "TS-ZA"},
{"Yakut", "SAH"},
{"Yakut (Russia)", "SAH-RU"},
{"Yangben", "YAV"},
{"Yangben (Cameroon)", "YAV-CM"},
{"Yi", "II"},
{"Yi (China)", "II-CN"},
{"Yiddish", "YI"},
{"Yiddish (World)", "YI-001"},
{"Yoruba", "YO"},
{"Yoruba (Benin)", "YO-BJ"},
{"Yoruba (Nigeria)", "YO-NG"},
{"Zarma", "DJE"},
{"Zarma (Niger)", "DJE-NE"}};


        /// <summary>
        /// Each row is {Drarovex code, ISO culture name}. It is used both for DrarovexCodeToIso and,
        /// when building the name maps, to get a culture the operating system can construct. The
        /// Drarovex codes must be unique.
        /// </summary>
        private static string[,] _drarovexIsoTable = new string[,]
        {
            {"AZ-CY", "az"},{ "AZ-LT", "az"},{ "SH-B2", "bs-BA"},{ "SH-B1", "hr-BA"},{ "SH-HR", "hr-HR"},
            {"DIV", "dv"},{ "IW", "he"},{ "KO-JH", "ko"},{ "NO-NO", "nb"},{ "NO-NY", "nn-NO"},
            {"GA-CT", "gd"},{ "SH-YU", "sr-SP"},{ "SH-B4", "sr-BA"},{ "SH-SR", "sr-SP"},{ "SH-B3", "sr-BA"},
            {"SO", "hsb"},{ "ES-EM", "es-ES"},{ "UZ-CY", "uz"},{ "UZ-LT", "uz"},{"EN-CB", "en-CB"}
        };

        /// <summary>
        /// Each row is {culture name, Drarovex code}. It is read only by CultureNameToDrarovexCode, and
        /// several cultures may share one Drarovex code. The culture names must be unique.
        /// </summary>
        private static string[,] _cultureDrarovexTable = new string[,]
        {
            { "az-Cyrl-AZ", "AZ-CY"},
            { "az-Latn-AZ", "AZ-LT"},
            { "bs-Latn-BA", "SH-B2"},
            { "bs-Cyrl-BA", "SH-B2"},
            { "hr-BA", "SH-B1"},
            { "hr-HR", "SH-HR"},
            { "sr-Cyrl-SP", "SH-YU"},
            { "sr-Cyrl-BA", "SH-B4"},
            { "sr-Cyrl-ME", "SH-YU"},
            { "sr-Latn-SP", "SH-SR"},
            { "sr-Latn-BA", "SH-B3"},
            { "sr-Latn-ME", "SH-SR"},
            { "hsb-DE", "SO"},
            { "dsb-DE", "SO"},
            { "wee-DE", "SO"},
            { "wen-DE", "SO"},
            { "dv", "DIV"},
            { "he", "IW"},
            { "ko", "KO-JH"},
            { "ko-KR", "KO-JH"},
            { "nb", "NO-NO"},
            { "nb-NO", "NO-NO"},
            { "nn-NO", "NO-NY"},
            { "gd", "GA-CT"},
            { "es-ES", "ES-EM"},
            { "uz-Cyrl-UZ", "UZ-CY"},
            { "uz", "UZ-LT"},
            { "uz-Latn-UZ", "UZ-LT"},
            { "en-CB", "EN-CB"}
        };

        /// <summary>
        /// Holds the English-name column of _DrarovexLanguages, mapped to codes. It stays null
        /// until Init runs, and Init creates it with a case-insensitive comparer, so "hebrew" and
        /// "Hebrew" find the same entry.
        /// </summary>
        private static Dictionary<string, string> _englishNameToDrarovexCodeMap = null;
        /// <summary>
        /// Holds the CultureInfo.DisplayName of each row's culture, mapped to the row's code. It
        /// gets entries only for rows whose culture could be created when Init ran.
        /// </summary>
        private static Dictionary<string, string> _localNameToDrarovexCodeMap = null;
        /// <summary>
        /// Same as the display-name map, but keyed by CultureInfo.NativeName, the name of a
        /// language in that language itself.
        /// </summary>
        private static Dictionary<string, string> _nativeNameToDrarovexCodeMap = null;
        /// <summary>
        /// The reverse of the English-name map. Because codes repeat in _DrarovexLanguages, it
        /// keeps only the first English name seen for each code.
        /// </summary>
        private static Dictionary<string, string> _drarovexCodeToEnglishNameMap = null;
        /// <summary>
        /// Filled only from _cultureDrarovexTable and read only by CultureNameToDrarovexCode. It is
        /// independent of the ISO maps below.
        /// </summary>
        private static Dictionary<string, string> _cultureToDrarovexCodeMap = null;

        /// <summary>
        /// One entry for every row of _DrarovexLanguages, in table order. Init's early return tests
        /// this field, so it also marks that the maps have been built.
        /// </summary>
        private static List<GlossaryLanguage> _allLanguages;
        /// <summary>
        /// Built from _drarovexIsoTable. It holds every row, because the table's codes are unique.
        /// </summary>
        private static Dictionary<string, string> _drarovexCodeToIsoMap;
        /// <summary>
        /// The reverse of the code-to-ISO map. It keeps the first code for each ISO value, because
        /// several codes share one value.
        /// </summary>
        private static Dictionary<string, string> _isoToDrarovexCodeMap;

        /// <summary>
        /// Returns the static table itself, not a copy, so a caller that edits it changes what
        /// every later reader of this property sees. Reading it also runs Init.
        /// </summary>
        public static string[,] DrarovexLanguages
        {
            get
            {
                Init();
                return _DrarovexLanguages;
            }
        }

        /// <summary>
        /// Returns the shared list instance. IsValidDrarovexCode searches this same list, so
        /// entries a caller adds or removes change that method's answers.
        /// </summary>
        public static List<GlossaryLanguage> AllLanguages
        {
            get
            {
                Init();
                return _allLanguages;
            }
        }

        /// <summary>
        /// Checks the code against AllLanguages, the language table, not against the ISO or culture
        /// override tables. A code that appears only there, such as "KO-JH", returns false.
        /// </summary>
        public static bool IsValidDrarovexCode(string localeString)
        {
            // The == comparison is ordinal and case-sensitive, so the input is upper-cased to
            // match the table's codes, which are all upper-case. For example, "en-us" becomes
            // "EN-US" and is found. The search walks the whole list linearly on every call.
            return (AllLanguages.Find(language => language.Code == localeString.ToUpper()) != null);
        }

        /// <summary>
        /// Uses the override table when it has the code, and otherwise derives a culture-style name
        /// by reshaping the code. The result is not checked against the cultures the operating
        /// system knows.
        /// </summary>
        public static string DrarovexCodeToIso(string code)
        {
            Init();
            // The map ignores case, so "iw" and "IW" both return "he", and "sh-b2" returns
            // "bs-BA".
            if (_drarovexCodeToIsoMap.ContainsKey(code))
            {
                return _drarovexCodeToIsoMap[code];
            }
            else
            {
                // Only the first two hyphen-separated parts are used and any later ones are
                // dropped. For example, "EN-US" gives "en-US", "AZ-CYRL-AZ" gives "az-CYRL", and
                // "CA-ES-VALENCIA" gives "ca-ES".
                string[] parts = code.Split(new char[] { '-' });
                // The language part is lower-cased. A code with no hyphen, such as "FR", comes
                // back as just "fr", and an empty string comes back empty.
                string locale = parts[0].ToLower();
                if (parts.Length > 1)
                {
                    // The second part is upper-cased whatever its length or kind, so a script
                    // subtag comes out as "zh-HANS" rather than "zh-Hans". A numeric region passes
                    // through unchanged: "EN-001" gives "en-001".
                    locale += "-" + parts[1].ToUpper();
                }
                return locale;
            }
        }

        /// <summary>
        /// The reverse of DrarovexCodeToIso, and the two do not always round-trip.
        /// DrarovexCodeToIso("SH-SR") gives "sr-SP", but IsoToDrarovexCode("sr-SP") gives "SH-YU",
        /// because the "SH-YU" row comes first in _drarovexIsoTable.
        /// </summary>
        public static string IsoToDrarovexCode(string code)
        {
            Init();
            // The lookup ignores case, so "HE", "he" and "He" all return "IW", and "es-es" returns
            // "ES-EM".
            if (_isoToDrarovexCodeMap.ContainsKey(code))
            {
                return _isoToDrarovexCodeMap[code];
            }
            else
            {
                // With no override, the input is upper-cased whole, using the current culture's
                // rules, and it is not checked against the language table. "fr-FR" gives "FR-FR",
                // which is a listed code, but "xx-YY" gives "XX-YY", which is not.
                return code.ToUpper();
            }
        }

        /// <summary>
        /// Returns the English name of the first row carrying this code. For example, "SO" gives
        /// "Lower Sorbian" rather than "Upper Sorbian", and "SH-SR" gives "Serbian" rather than
        /// "Serbian (Latin)".
        /// </summary>
        public static string DrarovexCodeToEnglishName(string code)
        {
            Init();
            // The map ignores case, so "en-gb" returns "English (United Kingdom)".
            if (_drarovexCodeToEnglishNameMap.ContainsKey(code))
            {
                return _drarovexCodeToEnglishNameMap[code];
            }
            else
            {
                // Null, not an exception, is the not-found signal. Codes that appear only in the
                // override tables, such as "KO-JH" or "GA-CT", land here.
                return null;
            }
        }

        /// <summary>
        /// The three maps are tried in a fixed order, so an English table name always beats a
        /// localized or native name that happens to be the same string. The localized and native
        /// maps reflect the culture data and UI language in effect when Init first ran, because
        /// they are never rebuilt.
        /// </summary>
        public static string NameToDrarovexCode(string name)
        {
            Init();
            if(_englishNameToDrarovexCodeMap.ContainsKey(name))
            {
                // For example, "Hebrew" or "hebrew" returns "IW", and "Serbian (Latin)" returns
                // "SH-SR".
                return _englishNameToDrarovexCodeMap[name];
            }
            else if (_localNameToDrarovexCodeMap.ContainsKey(name))
            {
                // Reached only when the name is not an English table name. The value is the row's
                // original code, not the ISO name used to build the CultureInfo.
                return _localNameToDrarovexCodeMap[name];
            }
            else if (_nativeNameToDrarovexCodeMap.ContainsKey(name))
            {
                // Tried last. When two rows produce the same native name, the first row wins, as
                // for the other maps.
                return _nativeNameToDrarovexCodeMap[name];
            }
            else
            {
                // Null is returned when no map has the name. Callers must handle it, because no
                // fallback reshaping is done here.
                return null;
            }
        }


        /// <summary>
        /// Worked examples: "he" maps through "IW" to "Hebrew", and "sr-sp" maps through "SH-YU" to
        /// "Serbian (Cyrillic)". A plain culture name such as "fr-fr" is upper-cased to "FR-FR" and
        /// gives "French (France)".
        /// </summary>
        public static string IsoToEnglishName(string code)
        {
            Init();
            // Upper-casing in IsoToDrarovexCode does not affect this lookup, because the
            // English-name map is case-insensitive. When the mapped code is not in the table, the
            // ISO code itself is tried, and the result is null when neither is found.
            string name = DrarovexCodeToEnglishName(IsoToDrarovexCode(code));
            // For example, "ko" maps to "KO-JH", which has no English name, so the first lookup is
            // null; the second lookup uses "ko" itself and gives "Korean".
            return name ?? DrarovexCodeToEnglishName(code);
        }

        /// <summary>
        /// Only the cultures listed in _cultureDrarovexTable are recognised. Any other name returns
        /// null rather than falling back to upper-casing.
        /// </summary>
        public static string CultureNameToDrarovexCode(string name)
        {
            Init();
            // The lookup ignores case, so "KO-kr" returns "KO-JH". The code returned need not
            // exist in _DrarovexLanguages, so IsValidDrarovexCode may return false for it. The
            // result can also differ from IsoToDrarovexCode for the same string: here "uz" gives
            // "UZ-LT", while IsoToDrarovexCode("uz") gives "UZ-CY".
            if (_cultureToDrarovexCodeMap.ContainsKey(name))
                return _cultureToDrarovexCodeMap[name];
            else
                return null;
        }

        /// <summary>
        /// Builds every lookup structure in three passes. The ISO table must be loaded before the
        /// language loop, because that loop reads _drarovexCodeToIsoMap to choose which culture to
        /// construct.
        /// </summary>
        private static void Init()
        {
            // Once the list exists, every later call returns here immediately, so the tables are
            // read only on the first call.
            if (_allLanguages != null)
                return;

            // Every map uses OrdinalIgnoreCase. Keys that differ only in case therefore count as
            // duplicates, and lookups succeed whatever the caller's casing.
            _englishNameToDrarovexCodeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _localNameToDrarovexCodeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _nativeNameToDrarovexCodeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _cultureToDrarovexCodeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            _drarovexCodeToEnglishNameMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Receives one GlossaryLanguage per row of _DrarovexLanguages, including rows whose
            // code or name repeats.
            _allLanguages = new List<GlossaryLanguage>();
            _drarovexCodeToIsoMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _isoToDrarovexCodeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // First pass: loads the ISO override table into both directions.
            for(int i=0;i<_drarovexIsoTable.GetLength(0);i++)
            {
                // Add without a guard means a repeated Drarovex code in _drarovexIsoTable would throw
                // ArgumentException during Init and break every public member.
                _drarovexCodeToIsoMap.Add(_drarovexIsoTable[i, 0], _drarovexIsoTable[i, 1]);
                // Several Drarovex codes share an ISO value, such as "AZ-CY" and "AZ-LT" both
                // mapping to "az". Only the first row is kept for the reverse lookup, so
                // IsoToDrarovexCode("az") yields "AZ-CY". Reordering this table changes those
                // results.
                if (!_isoToDrarovexCodeMap.ContainsKey(_drarovexIsoTable[i, 1]))
                    _isoToDrarovexCodeMap.Add(_drarovexIsoTable[i, 1], _drarovexIsoTable[i, 0]);
            }
            // Second pass: loads the culture table. It does not touch the other maps, so its order
            // relative to the other passes does not matter.
            for(int i=0;i<_cultureDrarovexTable.GetLength(0);i++)
            {
                // Add without a guard here too, so culture names must stay unique, compared
                // case-insensitively, in _cultureDrarovexTable.
                _cultureToDrarovexCodeMap.Add(_cultureDrarovexTable[i, 0], _cultureDrarovexTable[i, 1]);
            }
            // Third pass: each row of the language table feeds up to four maps and the language
            // list, in table order. Earlier rows therefore win every first-row-wins check.
            for (int i=0;i<_DrarovexLanguages.GetLength(0);i++)
            {
                // Starts as the row's code. It is replaced only when the ISO override table has an
                // entry for that code.
                string isoLocale = _DrarovexLanguages[i, 1];
                // Some Drarovex codes are not valid culture names, so they are translated through
                // the ISO table before building a CultureInfo. For example, "IW" becomes "he" and
                // "NO-NY" becomes "nn-NO". The map stored still points at the original Drarovex
                // code, not the ISO one.
                if (_drarovexCodeToIsoMap.ContainsKey(isoLocale))
                {
                    isoLocale = _drarovexCodeToIsoMap[isoLocale];
                }
                // Everything that depends on the operating system's culture data sits inside this
                // block, so one failing row does not stop the loop.
                try
                {
                    // A code that is not a known Drarovex code goes to CultureInfo as is. Rows whose
                    // culture the operating system does not know still get English-name entries
                    // and a GlossaryLanguage below, because only the localized and native name
                    // maps sit inside this try. The set of names that NameToDrarovexCode accepts
                    // therefore depends on the machine's culture data.
                    CultureInfo ci = new CultureInfo(isoLocale);
                    // The first row whose culture yields a given display name keeps it. For
                    // example, "Azeri" ("AZ") comes before "AZ-CY", which the ISO table turns into
                    // "az" as well, so when that culture exists, its display name maps to "AZ".
                    if (!_localNameToDrarovexCodeMap.ContainsKey(ci.DisplayName))
                        _localNameToDrarovexCodeMap.Add(ci.DisplayName, _DrarovexLanguages[i, 1]);

                    // Native names follow the same first-row-wins rule, and they are also keyed by
                    // the original code rather than the ISO name.
                    if (!_nativeNameToDrarovexCodeMap.ContainsKey(ci.NativeName))
                        _nativeNameToDrarovexCodeMap.Add(ci.NativeName, _DrarovexLanguages[i, 1]);
                }
                catch
                {
                    // Every exception from the block is caught, and the loop continues with the
                    // English-name maps and the list entry for this row. The message goes only to
                    // debug output, so callers are not told that a row has no localized or native
                    // name.
                    Debug.WriteLine("Culture " + isoLocale + " could not be found in this operating system.");
                }
                // Repeated English names, such as the two "Central Kurdish" rows, keep the first
                // row's code.
                if (!_englishNameToDrarovexCodeMap.ContainsKey(_DrarovexLanguages[i, 0]))
                    _englishNameToDrarovexCodeMap.Add(_DrarovexLanguages[i, 0], _DrarovexLanguages[i, 1]);

                // Repeated codes keep the first English name. This is why "SO" resolves to "Lower
                // Sorbian" and "SH-SR" to "Serbian".
                if (!_drarovexCodeToEnglishNameMap.ContainsKey(_DrarovexLanguages[i, 1]))
                    _drarovexCodeToEnglishNameMap.Add(_DrarovexLanguages[i, 1], _DrarovexLanguages[i, 0]);

                // Added without any duplicate check, so AllLanguages keeps table order and can
                // contain the same code, or the same code and name pair, more than once.
                _allLanguages.Add(new GlossaryLanguage(_DrarovexLanguages[i, 1], _DrarovexLanguages[i, 0]));
            }
        }
    }
}
