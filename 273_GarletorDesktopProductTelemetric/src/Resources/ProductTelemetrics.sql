-- The empty database deployed by DatabaseDeployer (ProductTelemetrics.sqlite beside this file is made from it with
-- "sqlite3 ProductTelemetrics.sqlite < ProductTelemetrics.sql"): the tables of the entity model, the usage categories
-- of the service contract, and the trigger of DatabaseMigrationSql.CreateTmDataTrigger.
PRAGMA page_size = 4096;
CREATE TABLE ApplicationData (
    id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    name character varying(100) NOT NULL,
    version character varying(50)
);
CREATE TABLE UsageCategory (
    id INTEGER PRIMARY KEY NOT NULL,
    name character varying(50) NOT NULL
);
CREATE TABLE TmUserData (
    user_id character varying(50) PRIMARY KEY NOT NULL
);
CREATE TABLE TmData (
    id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
    application_id integer NOT NULL REFERENCES ApplicationData (id),
    timestamp datetime NOT NULL,
    tm_provider_id character varying(100) NOT NULL,
    source_language character varying(10) NOT NULL,
    target_language character varying(10) NOT NULL,
    usage_category_id integer NOT NULL REFERENCES UsageCategory (id),
    segment_count numeric NOT NULL,
    word_count numeric NOT NULL,
    user_id character varying(50) NOT NULL DEFAULT('GARLETOR'),
    user_ui_language character varying(5) NOT NULL DEFAULT('en-GB')
);
INSERT INTO UsageCategory (id, name) VALUES (1, 'TmBatchOperation');
INSERT INTO UsageCategory (id, name) VALUES (2, 'TmInteractiveSearch');
INSERT INTO UsageCategory (id, name) VALUES (3, 'TmConcordanceSearch');
INSERT INTO UsageCategory (id, name) VALUES (4, 'Other');
CREATE TRIGGER IF NOT EXISTS main.TmData_AfterInsert AFTER INSERT ON TmData FOR EACH ROW BEGIN UPDATE ApplicationData SET Version = (SELECT Version FROM ApplicationData WHERE Id = New.application_id ) WHERE (SELECT version FROM ApplicationData WHERE Id = New.application_id) IS NULL ; Insert Or Ignore Into TmUserData (user_id) VALUES (New.user_id); END;
