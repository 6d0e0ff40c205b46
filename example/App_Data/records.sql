CREATE TABLE records (
    uid TEXT PRIMARY KEY,
    name TEXT NOT NULL,
    monument_type TEXT NOT NULL,
    easting INTEGER NOT NULL,
    northing INTEGER NOT NULL,
    description TEXT
);
INSERT INTO records VALUES ('MON1', 'St Mary Church', 'MT2', 430000, 430000, 'Parish church with a Norman tower.');
INSERT INTO records VALUES ('MON2', 'Holy Trinity Church', 'MT2', 431000, 430500, 'Victorian church on the market place.');
INSERT INTO records VALUES ('MON3', 'Wesleyan Chapel', 'MT3', 429500, 429800, 'Methodist chapel, now a house.');
INSERT INTO records VALUES ('MON4', 'Abbey Ruins', 'MT4', 427000, 468000, 'Ruined Cistercian abbey.');
INSERT INTO records VALUES ('MON5', 'Castle Mound', 'MT6', 460000, 470000, 'Motte of a timber castle.');
INSERT INTO records VALUES ('MON6', 'Water Mill', 'MT9', 430200, 429900, 'Corn mill on the river.');
INSERT INTO records VALUES ('MON7', 'Church Farm Mill', 'MT9', 445000, 440000, 'Windmill stump at Church Farm.');
