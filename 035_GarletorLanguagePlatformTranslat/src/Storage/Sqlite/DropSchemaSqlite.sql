-- Drops the tables of CreateSchemaSqlite.sql; the memories' own tables are dropped before. The script runs as one command.

DROP TABLE IF EXISTS tm_resources;
DROP TABLE IF EXISTS resources;
DROP TABLE IF EXISTS translation_memories;
DROP TABLE IF EXISTS parameters;
