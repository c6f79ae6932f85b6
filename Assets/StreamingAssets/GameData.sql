CREATE TABLE music (id INTEGER PRIMARY KEY, enabled INTEGER, filename TEXT, play_in_menu INTEGER);
INSERT INTO music VALUES (1, 1, 'Music/menu', 1);
