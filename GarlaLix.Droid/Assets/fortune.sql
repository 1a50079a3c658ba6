-- The database packaged with the app (Assets/fortune.sqlite is made from this file:
-- sqlite3 Assets/fortune.sqlite < Assets/fortune.sql). It ships at version 0; the app upgrades it at first start.
CREATE TABLE version(version INTEGER NOT NULL);

CREATE TABLE astrocountry(id INTEGER PRIMARY KEY, name TEXT NOT NULL, gmtDiff TEXT);

CREATE TABLE astrocity(
    id INTEGER PRIMARY KEY,
    countryID INTEGER NOT NULL REFERENCES astrocountry(id),
    name TEXT NOT NULL,
    longitude TEXT, longDir TEXT,
    latitude TEXT, latDir TEXT,
    gmtdiff TEXT);

CREATE TABLE userEnteries(
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    name TEXT, dob TEXT, birthTime TEXT, gender INTEGER,
    city TEXT, country TEXT,
    longitude TEXT, longDir TEXT, latitude TEXT, latDir TEXT,
    timezone TEXT, active INTEGER);

CREATE TABLE UserLoginDetails(Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, EmailId TEXT, Active INTEGER);

INSERT INTO astrocountry(id, name, gmtDiff) VALUES
    (1, 'India', '+05.30'),
    (2, 'United Kingdom', '+00.00'),
    (3, 'United States', '-05.00'),
    (4, 'Australia', '+10.00'),
    (5, 'Japan', '+09.00');

INSERT INTO astrocity(id, countryID, name, longitude, longDir, latitude, latDir, gmtdiff) VALUES
    (1, 1, 'New Delhi', '77.21', 'E', '28.61', 'N', '+05.30'),
    (2, 1, 'Mumbai', '72.88', 'E', '19.08', 'N', '+05.30'),
    (3, 1, 'Kolkata', '88.36', 'E', '22.57', 'N', '+05.30'),
    (4, 2, 'London', '0.13', 'W', '51.51', 'N', '+00.00'),
    (5, 3, 'New York', '74.01', 'W', '40.71', 'N', '-05.00'),
    (6, 3, 'Los Angeles', '118.24', 'W', '34.05', 'N', '-08.00'),
    (7, 4, 'Sydney', '151.21', 'E', '33.87', 'S', '+10.00'),
    (8, 5, 'Tokyo', '139.69', 'E', '35.68', 'N', '+09.00');
