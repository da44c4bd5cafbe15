-- The schema of a file-based translation memory (SQLite): parameters, the memories the file holds and their language
-- resources. Each memory gets its own tables from CreateTMSchemaSqlite.sql. The script runs as one command.

CREATE TABLE parameters (
    tm_id INTEGER NOT NULL DEFAULT 0,
    name TEXT NOT NULL,
    value TEXT,
    PRIMARY KEY (tm_id, name)
);

CREATE TABLE translation_memories (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid GUID NOT NULL UNIQUE,
    name TEXT NOT NULL UNIQUE,
    source_language TEXT NOT NULL,
    target_language TEXT NOT NULL,
    copyright TEXT,
    description TEXT,
    settings INTEGER NOT NULL DEFAULT 0,
    creation_user TEXT,
    creation_date DATETIME NOT NULL,
    expiration_date DATETIME,
    fuzzy_indexes INTEGER NOT NULL,
    fga_support INTEGER NOT NULL DEFAULT 0,
    data_version INTEGER NOT NULL DEFAULT 1,
    text_context_match_type INTEGER NOT NULL DEFAULT 1,
    id_context_match INTEGER NOT NULL DEFAULT 0,
    aligner_definition BLOB,
    last_recompute_date DATETIME,
    last_recompute_size INTEGER
);

CREATE TABLE resources (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    guid GUID NOT NULL UNIQUE,
    type INTEGER NOT NULL,
    language TEXT,
    data BLOB
);

CREATE TABLE tm_resources (
    tm_id INTEGER NOT NULL REFERENCES translation_memories(id) ON DELETE CASCADE,
    resource_id INTEGER NOT NULL REFERENCES resources(id) ON DELETE CASCADE,
    PRIMARY KEY (tm_id, resource_id)
);
