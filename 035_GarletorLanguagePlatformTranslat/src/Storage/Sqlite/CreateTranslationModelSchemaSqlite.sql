-- The translation model of one translation memory in its file; %% stands for the memory's id. Made when the model is
-- first built (files made before have no such tables). The script runs as one command.
-- The vocabulary of each side (target: 0 for the source, 1 for the target): each word's key and in how many units
-- it is found; the matrix: how strongly a source word goes with a target word.

CREATE TABLE IF NOT EXISTS translation_model_vocab_%% (
    target INTEGER NOT NULL,
    id INTEGER NOT NULL,
    token TEXT NOT NULL,
    freq INTEGER NOT NULL,
    PRIMARY KEY (target, id)
);
CREATE INDEX IF NOT EXISTS translation_model_vocab_token_%% ON translation_model_vocab_%% (target, token);

CREATE TABLE IF NOT EXISTS translation_model_matrix_%% (
    source_key INTEGER NOT NULL,
    target_key INTEGER NOT NULL,
    value REAL NOT NULL,
    PRIMARY KEY (source_key, target_key)
);
