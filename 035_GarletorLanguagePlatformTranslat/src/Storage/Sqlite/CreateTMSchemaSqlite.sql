-- The tables of one translation memory in its file; %% stands for the memory's id. The script runs as one command.
-- Unit rows, their fuzzy index features (type: the FuzzyIndexes bit; length: how many features the unit's side has),
-- the fragment hashes of their alignment, fields and picklist values, field values of units, and text and id contexts.

CREATE TABLE translation_units_%% (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid GUID NOT NULL UNIQUE,
    source_hash INTEGER NOT NULL,
    source_segment TEXT NOT NULL,
    target_hash INTEGER NOT NULL,
    target_segment TEXT NOT NULL,
    relaxed_hash INTEGER,
    creation_date DATETIME NOT NULL,
    creation_user TEXT,
    change_date DATETIME NOT NULL,
    change_user TEXT,
    last_used_date DATETIME NOT NULL,
    last_used_user TEXT,
    usage_counter INTEGER NOT NULL DEFAULT 0,
    source_token_data BLOB,
    target_token_data BLOB,
    alignment_data BLOB,
    align_model_date DATETIME,
    insert_date DATETIME,
    serialization_version INTEGER NOT NULL DEFAULT 1,
    source_tags BLOB,
    target_tags BLOB,
    format INTEGER NOT NULL DEFAULT 0,
    origin INTEGER NOT NULL DEFAULT 0,
    confirmationlevel INTEGER NOT NULL DEFAULT 0,
    tokenization_sig_hash INTEGER,
    last_search_date DATETIME
);
CREATE INDEX translation_units_source_hash_%% ON translation_units_%% (source_hash);
CREATE INDEX translation_units_target_hash_%% ON translation_units_%% (target_hash);

CREATE TABLE fuzzy_data_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    type INTEGER NOT NULL,
    feature INTEGER NOT NULL,
    length INTEGER NOT NULL
);
CREATE INDEX fuzzy_data_feature_%% ON fuzzy_data_%% (type, feature);
CREATE INDEX fuzzy_data_tu_%% ON fuzzy_data_%% (translation_unit_id);

CREATE TABLE fragments_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    fragment_hash INTEGER NOT NULL
);
CREATE INDEX fragments_hash_%% ON fragments_%% (fragment_hash);
CREATE INDEX fragments_tu_%% ON fragments_%% (translation_unit_id);

CREATE TABLE attributes_%% (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid GUID NOT NULL UNIQUE,
    name TEXT NOT NULL UNIQUE COLLATE NOCASE,
    type INTEGER NOT NULL
);

CREATE TABLE picklist_values_%% (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid GUID NOT NULL UNIQUE,
    attribute_id INTEGER NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value TEXT NOT NULL,
    UNIQUE (attribute_id, value)
);

CREATE TABLE string_attributes_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    attribute_id INTEGER NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value TEXT NOT NULL
);
CREATE INDEX string_attributes_tu_%% ON string_attributes_%% (translation_unit_id);

CREATE TABLE numeric_attributes_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    attribute_id INTEGER NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value INTEGER NOT NULL
);
CREATE INDEX numeric_attributes_tu_%% ON numeric_attributes_%% (translation_unit_id);

CREATE TABLE date_attributes_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    attribute_id INTEGER NOT NULL REFERENCES attributes_%%(id) ON DELETE CASCADE,
    value DATETIME NOT NULL
);
CREATE INDEX date_attributes_tu_%% ON date_attributes_%% (translation_unit_id);

CREATE TABLE picklist_attributes_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    picklist_value_id INTEGER NOT NULL REFERENCES picklist_values_%%(id) ON DELETE CASCADE
);
CREATE INDEX picklist_attributes_tu_%% ON picklist_attributes_%% (translation_unit_id);

CREATE TABLE contexts_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    context1 INTEGER NOT NULL,
    context2 INTEGER NOT NULL
);
CREATE INDEX contexts_tu_%% ON contexts_%% (translation_unit_id);

CREATE TABLE idcontexts_%% (
    translation_unit_id INTEGER NOT NULL REFERENCES translation_units_%%(id) ON DELETE CASCADE,
    idcontext TEXT NOT NULL
);
CREATE INDEX idcontexts_tu_%% ON idcontexts_%% (translation_unit_id);
